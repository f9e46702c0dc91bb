/*
 * Checks the sound-description records through their defaults, equality and reference retention.
 * Each test builds records directly and uses xUnit assertions: Equal and NotEqual to test
 * member-wise value equality, and Same to test that a record keeps the exact instance it was
 * given.
 */
using System.Collections.Generic;
using AquaSynth.Dsl;
using Xunit;

namespace AquaSynth.Dsl.Tests;

public class DslTests
{
    [Fact]
    public void OperatorNodeDefaultsAreStoredAndCompared()
    {
        var c = new Note(261.63f, 1.0f, NoteSource.OneShot);
        var attack = new Envelope(0.05f, 0.2f, 0.7f, 0.5f);
        var voice = new Voice(c, new List<OperatorNode> { new(1, Note: c, Envelope: attack), new(2) },
            new List<OperatorEdge> { new(2, 1) });
        // The second node was built with only its id, so its Note and Envelope come from the
        // OperatorNode defaults.
        var modulator = voice.Ops[1];

        Assert.Equal(new Note(440.0f, 0.1f, NoteSource.OneShot), modulator.Note);
        Assert.Equal(new Envelope(0.0f, 0.01f, 1.0f, 0.1f), modulator.Envelope);
        var explicitNode = new OperatorNode(2, Note: new Note(440.0f, 0.1f, NoteSource.OneShot),
            Envelope: new Envelope(0.0f, 0.01f, 1.0f, 0.1f));
        // Equal values and hash codes against a node with those defaults spelled out show that
        // defaults are compared member by member, like any other value.
        Assert.Equal(explicitNode, modulator);
        Assert.Equal(explicitNode.GetHashCode(), modulator.GetHashCode());

        // A `with` copy that changes only Ratio keeps the same Note and Envelope objects, which
        // the Same checks below confirm.
        var copy = voice.Ops[0] with { Ratio = 2f };
        Assert.Same(c, copy.Note);
        Assert.Same(attack, copy.Envelope);
    }

    [Fact]
    public void PadProfileDefaultsAndBankFallBackToGeneric()
    {
        var profile = new PadSpectrumProfile(Bandwidth: 900);
        Assert.Equal(new PadHarmonicProfile(PadProfileBaseType.Gaussian, 80, 0, 0, 30, 127,
            PadProfileAmplitudeType.Off, PadProfileAmplitudeMode.Sum, 80, 64, true, PadProfileHalf.Full),
            profile.HarmonicProfile);
        Assert.Equal(new PadHarmonicPosition(PadHarmonicPositionType.Harmonic, 0, 0, 0), profile.HarmonicPosition);
        // A profile built with no arguments is value-equal to the static Generic profile.
        Assert.Equal(PadSpectrumProfile.Generic, new PadSpectrumProfile());

        var voice = new Voice(new Note(110f, 4f, NoteSource.OneShot), new List<OperatorNode> { new(1) },
            new List<OperatorEdge>());
        var partials = new List<HarmonicPartial> { new(1, 1f), new(2, 0.5f) };
        // Same, not Equal: a bank built without a profile holds the Generic instance itself.
        Assert.Same(PadSpectrumProfile.Generic, new SpectralBank("pad", 110f, 1f, partials, voice).Profile);
        Assert.Same(profile, new SpectralBank("pad", 110f, 1f, partials, voice, profile).Profile);
    }

    [Fact]
    public void ReferencePatchKeepsItsPartsAndScriptIsPartOfIdentity()
    {
        var source = new ReferenceSource("library");
        var features = new List<ReferenceFeature> { new("slow attack") };
        var parameters = new List<PatchParameter> { new("cutoff", 0.4f) };
        var patch = new ReferencePatch("pad-1", "pad", "Warm pad", source, features, parameters);

        Assert.Same(source, patch.Source);
        // The feature and parameter lists are held by reference, not copied.
        Assert.Same(features, patch.Features);
        Assert.Same(parameters, patch.Parameters);
        // Changing only AquaSynthScript makes the patches unequal, so the script counts toward
        // equality.
        Assert.NotEqual(patch, patch with { AquaSynthScript = "voice pad" });
    }

    [Fact]
    public void ControlLaneIdentityFollowsNameAndModulator()
    {
        var lane = new ControlLane("formant_1", new Modulator(ModTarget.Formant1, FrequencyHz: 0.5f, Depth: 0.3f));
        var same = new ControlLane("formant_1", new Modulator(ModTarget.Formant1, FrequencyHz: 0.5f, Depth: 0.3f));

        Assert.Equal(lane, same);
        Assert.Equal(lane.GetHashCode(), same.GetHashCode());
        // The nested `with` changes only the modulator's target, so the inequality shows that the
        // modulator's fields count toward lane equality.
        Assert.NotEqual(lane, lane with { Modulator = lane.Modulator with { Target = ModTarget.Formant2 } });
    }

    [Fact]
    public void FiltersCompareTheirEnvelopes()
    {
        // Only the sixth argument varies, so any inequality below comes from that single level.
        RateLevelEnvelope Sweep(float level) => new(0.1f, 0.2f, 0.3f, 0.4f, 1f, level, 0.5f, 0f);

        Assert.Equal(new Filter(LowPassEnvelope: Sweep(0.8f)), new Filter(LowPassEnvelope: Sweep(0.8f)));
        Assert.NotEqual(new Filter(LowPassEnvelope: Sweep(0.8f)), new Filter(LowPassEnvelope: Sweep(0.6f)));
        // Both the low-pass and high-pass envelopes count toward Filter equality.
        Assert.NotEqual(new Filter(HighPassEnvelope: Sweep(0.8f)), new Filter(HighPassEnvelope: Sweep(0.6f)));
    }

    [Fact]
    public void VoiceColorBypassesByDefaultAndFrameKeepsFormantOrder()
    {
        Assert.Equal(new VoiceColor(0f, 0f, 0f, 0f, 0f, 0f), new VoiceColor());
        Assert.Equal(new VoiceColor(0f, 0.5f, 0f, 0f, 0f, 0f), new VoiceColor(Drive: 0.5f));

        var vowelA = new List<Formant> { new(730f, 80f, 1f), new(1090f, 90f, 0.5f), new(2440f, 120f, 0.25f) };
        // Assert.Equal compares lists element by element, so this also checks that the formants
        // keep their order.
        Assert.Equal(vowelA, new FormantFrame(vowelA).Formants);
    }
}
