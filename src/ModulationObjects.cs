/*
 * Sealed records holding parameter sets for pitch, duty, filter, phaser, arpeggio and frequency
 * modulation; each is immutable with value equality, and most parameters have defaults, so callers
 * set only what differs and change copies through with-expressions.
 */
namespace AquaSynth.Dsl;

public sealed record PitchMotion(
    float MinFrequencyHz = 20.0f,
    float RampPerSecond = 0.0f,
    float DeltaRampPerSecond = 0.0f,
    float VibratoDepth = 0.0f,
    float VibratoHz = 0.0f,
    float VibratoDelaySeconds = 0.0f);

public sealed record DutyMotion(float RampPerSecond = 0.0f);

/// <summary>
/// The defaults give LowPass 1.0 and HighPass 0.0, each filter stage has order 1, and both
/// envelopes are optional and default to null.
/// </summary>
public sealed record Filter(
    float LowPass = 1.0f,
    float LowPassRamp = 0.0f,
    float LowPassResonance = 0.0f,
    float LowPassQ = 0.0f,
    int LowPassOrder = 1,
    float HighPass = 0.0f,
    float HighPassRamp = 0.0f,
    int HighPassOrder = 1,
    float BandPass = 0.0f,
    float BandPassQ = 1.0f,
    int BandPassOrder = 1,
    float Notch = 0.0f,
    float NotchQ = 1.0f,
    int NotchOrder = 1,
    RateLevelEnvelope? LowPassEnvelope = null,
    RateLevelEnvelope? HighPassEnvelope = null);

public sealed record Phaser(
    float OffsetSeconds = 0.0f,
    float RampSecondsPerSecond = 0.0f);

/// <summary>
/// Unlike the other records, both values here are required, since neither has a default.
/// </summary>
public sealed record Arpeggio(float DelaySeconds, float Multiplier);

public sealed record FrequencyModulation(
    float Ratio = 1.0f,
    float Index = 0.0f,
    float IndexDecaySeconds = 0.0f);

/// <summary>
/// A four-stage envelope given as rates and the levels each stage moves to.
/// </summary>
public sealed record RateLevelEnvelope(
    float Rate1,
    float Rate2,
    float Rate3,
    float Rate4,
    float Level1,
    float Level2,
    float Level3,
    float Level4);
