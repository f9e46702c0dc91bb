using System.Collections.Generic;

namespace AquaSynth.Dsl;

/// <summary>
/// One operator inside a <see cref="Voice"/>'s sound source. Pure data; the
/// render path reads it serially under the voice free-list lock at graph
/// commit, so mid-note edits are safe (same path as <see cref="Note"/> and
/// <see cref="Envelope"/> edits today, see <c>apply_voice_graph</c> →
/// <c>FreeList.CommitVoiceGraph</c>).
///
/// <para><b>Ratio</b> is a frequency multiplier relative to the voice's
/// fundamental (the voice's <see cref="Voice.Note"/> hz). A ratio of 1
/// matches the fundamental, integer ratios (2, 3, 4) produce stable
/// harmonic FM, non-integer ratios (1.41, 2.76) produce inharmonic
/// "metallic/screamo" timbres.</para>
///
/// <para><b>Level</b> is the per-operator output amplitude in [0, 1]; see
/// README for the modulation depth semantics at audio rate.</para>
///
/// <para><b>Note.</b> The operator's note; use it for chords (the C–E–G of
/// a triad is a single voice carrier with three operators each pinned to
/// its own absolute pitch) or to build a non-harmonic timbre where one
/// operator sits a fixed interval above the melody line.</para>
///
/// <para><b>Envelope.</b> The operator's own envelope. Useful for
/// drums-on-melody (an attack envelope on the carrier, say).</para>
///
/// <para>Equality matters: this record participates in the canonical-tree
/// snapshot cache the same way <see cref="Note"/> and <see cref="Envelope"/>
/// do, so the runtime won't rebuild the graph plan when a chained pattern
/// produces a structurally-identical operator list.</para>
/// </summary>
public sealed record OperatorNode(
    int Id,
    float Ratio = 1f,
    float Level = 1f,
    float Feedback = 0f,
    Note? Note = null,
    Envelope? Envelope = null,
    RateLevelEnvelope? RateLevelEnvelope = null)
{
    /// <summary>
    /// Defaults: a null <c>Note</c> becomes a 440 Hz one-shot note, a null
    /// <c>Envelope</c> becomes a short default envelope.
    ///
    /// <para><b>Feedback (0..1).</b> Per-operator self-modulation in the
    /// Karplus-Strong sense, used here for screamo's harsh overtone cloud
    /// — the operator feeds a prior-sample delay of its own output back
    /// into its phase. Range (0..1) rather than DX7's 0..7 to match the
    /// project's normalised control lanes; the realtime engine maps the
    /// float to its internal limit at render time.</para>
    /// </summary>
    public RateLevelEnvelope? RateLevelEnvelope { get; init; } = RateLevelEnvelope;

    /// <summary>
    /// The nullable constructor parameter is narrowed here to a non-null property, so readers of
    /// Note never see null. The fallback is stored at construction, so equality and the snapshot
    /// cache compare the stored 440 Hz note, not the null that was passed. Defaulting runs only in
    /// the constructor: a with-expression copies the stored value and never reapplies it.
    /// </summary>
    public Note Note { get; init; } = Note ?? new Note(440.0f, 0.1f, NoteSource.OneShot);

    /// <summary>
    /// Same narrowing as Note: a null Envelope argument is replaced once, at construction, and the
    /// replacement is what equality sees. Each defaulted node gets its own new Envelope instance,
    /// so node equality here depends on how Envelope itself compares.
    /// </summary>
    public Envelope Envelope { get; init; } = Envelope ?? new Envelope(0.0f, 0.01f, 1.0f, 0.1f);
}

/// <summary>
/// One modulation routing inside a voice's <see cref="Voice.Graph"/>: take
/// the source operator's output and add it (optionally scaled by
/// <see cref="Index"/>) to the target operator's phase input. The synth
/// engine sums all edges into each operator's phase footprint before the
/// <c>Sin</c> domain conversion.
///
/// <para><b>Index semantics.</b> <c>Index = 1</c> means the source's
/// -1..+1 output is added verbatim to the target's phase (in cycles, so
/// ±1 cycle == a full sine period of phase shift). Larger indices (5,
/// 10) push the target deeper into Bessel "many sidebands" territory;
/// smaller indices push toward noise-bit timbres.</para>
///
/// <para><b>Topology.</b> Edges describe a forward DAG from carriers
/// (operators with no outgoing edges, once defaulting happens) down to
/// modulators. Self-edges (source == target) are illegal — the DSL
/// builder rejects them at parse time; running the engine's TSV
/// validator catches any that slip through as
/// <c>operator_graph_invalid</c>.</para>
/// </summary>
public sealed record OperatorEdge(int SourceId, int TargetId, float Index = 1.0f);

/// <summary>
/// A note: its frequency, its length and where it comes from.
/// </summary>
public sealed record Note(float FrequencyHz, float DurationSeconds, NoteSource Source);

public enum NoteSource
{
    OneShot,
}

/// <summary>
/// An attack-decay-sustain-release envelope.
/// </summary>
public sealed record Envelope(
    float AttackSeconds,
    float DecaySeconds,
    float SustainLevel,
    float ReleaseSeconds);

/// <summary>
/// One voice: its note, its operators (the Ops) and the modulation routing between them.
/// </summary>
public sealed record Voice(
    Note Note,
    IReadOnlyList<OperatorNode> Ops,
    IReadOnlyList<OperatorEdge> Graph);
