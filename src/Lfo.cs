namespace AquaSynth.Dsl;

/// <summary>
/// One modulation source, bound to a target by the <see cref="ControlLane"/>
/// that holds it. The DSL form for a control-surface LFO/envelope chip — the
/// thing a layer's record button moves.
///
/// <para><b>Modulation semantics — control scatters, engine reads.</b>
/// <see cref="Waveform"/> output is sampled 60×/sec by the main thread and
/// scattered into the <em>target parameter's live value</em> on every
/// <c>_Process</c> tick. The synth engine's render loop reads those values
/// per-sample (already across its lock-free parameter ports), so audio-rate
/// modulation falls out the natural way — the modulator updates at 60 Hz
/// but the voice's per-operator <c>SineTone</c> phase accumulators step
/// per-sample. No per-sample modulation array is shipped; no extra copy.</para>
///
/// <para><b>Why this is a record (not interface).</b> Pure serializable data;
/// the engine reads the source serialization, hashes the tree, watches for
/// edits, and re-sends it on <c>source_updated</c>. Behaviour-as-data lets
/// <see cref="AquaSynth.Dsl.Equivalence"/> spot "what if this operator
/// pulsed instead?" as a one-field swap.</para>
/// </summary>
public sealed record Modulator(
    ModTarget Target,
    ModWaveform Waveform = ModWaveform.Sine,
    float FrequencyHz = 1f,
    float Depth = 0f,
    float Phase = 0f,
    float Bias = 0f);

/// <summary>
/// One named modulation lane — a chip's identity in the control surface.
/// Records get-or-create semantics: a callsite that wants this lane to exist
/// declares the canonical field name; the runtime registry returns the
/// existing record if its Modulator matches, or re-creates it with a fresh
/// Modulator value and reports <c>new_value</c> on
/// <see cref="DslBuilder.DrainRegistryChanges"/>. The chip's <c>value</c> in
/// the UI therefore drives the DSL — drag a slider, get a new
/// <see cref="ControlLanes"/> value, send it on the next tick.
///
/// <para>Pass a stable <paramref name="Name"/> whenever the chip should hold
/// identity across modulator-value changes (e.g. <c>"operator_ratio_1"</c>
/// for the kappa cluster's 3:2 ratio — the user is editing the same lane,
/// not switching lanes). When the modulator changes shape (different Target
/// or Waveform), the user has declared a different intent and the old lane
/// is retired in favour of the new one.</para>
/// </summary>
public sealed record ControlLane(string Name, Modulator Modulator);

/// <summary>
/// The parameter a <see cref="Modulator"/> drives.
/// </summary>
public enum ModTarget
{
    Formant1,
    Formant2,
    Formant3,
}

/// <summary>
/// The shape of a <see cref="Modulator"/>'s output.
/// </summary>
public enum ModWaveform
{
    Sine,
}
