using System;
using System.Collections.Generic;
using AquaSynth.Dsl;

// The C–E–G triad as one voice: three carriers, each pinned to its own note,
// and one modulator left to its defaults, routed into the root.
var root = new Note(261.63f, 1.0f, NoteSource.OneShot);
var voice = new Voice(
    root,
    new List<OperatorNode>
    {
        new(1, Note: root),
        new(2, Note: new Note(329.63f, 1.0f, NoteSource.OneShot)),
        new(3, Note: new Note(392.0f, 1.0f, NoteSource.OneShot)),
        new(4),
    },
    new List<OperatorEdge> { new(4, 1, 2.0f) });
Console.WriteLine(voice);
foreach (var op in voice.Ops)
    Console.WriteLine(op);
foreach (var edge in voice.Graph)
    Console.WriteLine(edge);

// A Pad bank that takes the voice as its treatment and no profile, so it holds Generic.
var pad = new SpectralBank(
    "pad",
    root.FrequencyHz,
    1.0f,
    new List<HarmonicPartial> { new(1, 1.0f), new(2, 0.5f), new(3, 0.25f) },
    voice);
Console.WriteLine(pad);

// A lane whose modulator sweeps the first formant.
var lane = new ControlLane("formant_sweep_1", new Modulator(ModTarget.Formant1, FrequencyHz: 0.5f, Depth: 0.3f));
Console.WriteLine(lane);
