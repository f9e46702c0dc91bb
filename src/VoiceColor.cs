namespace AquaSynth.Dsl;

/// <summary>
/// The per-voice colour stack — five effects applied to a voice's rendered
/// signal, before the static FX graph. Each field is the *control value* of
/// its effect (a modulation destination in the Control Surface sense), not
/// just a static parameter.
///
/// Order in the signal flow, when present:
///   noise → drive → fold → tremolo → formant
/// Per-operator state (the Ops) sums into the signal first, then the voice
/// color stack runs, then the voice's Fx chain.
///
/// Zero values are bypasses where the field has a meaningful neutral:
///   <c>NoiseMix = 0</c>              — bypasses (the source's noise lane is unaffected).
///   <c>Drive = 0</c>                 — soft-clip-only path: tanh saturation at drive=0
///                                     is the identity, so a zero-drive voice is a no-op bypass.
///   <c>Fold = 0</c>                  — folder is the identity at zero:
///                                     foldBack(x, 0) = x. Bypassed for clarity.
///   <c>TremoloDepth = 0</c>          — amplitude multiplier is exactly 1; bypassed.
///   <c>FormantMix = 0</c>            — formant alpha zero, formant filter unused; bypassed.
///
/// Like every DSL value it's an immutable record on purpose: records give
/// structural equality, which the parse-idempotence test relies on and which
/// gives the eval-cache a stable key.
/// </summary>
public sealed record VoiceColor(
    float NoiseMix = 0f,
    float Drive = 0f,
    float Fold = 0f,
    float TremoloDepth = 0f,
    float TremoloHz = 0f,
    float FormantMix = 0f);
