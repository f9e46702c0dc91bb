using System.Collections.Generic;

namespace AquaSynth.Dsl;

/// <summary>
/// One formant — a single peak in the spectral envelope, the unit of vowel
/// synthesis. Pure data; the formant filter in the voice's color stack
/// instantiates a biquad per <see cref="Formant"/> at render time.
///
/// Real formants for the five vowels (Peterson &amp; Barney, male speaker
/// baseline):
///   /a/   (F1, F2, F3) ≈ (730,  1090,  2440) Hz
///   /e/   (F1, F2, F3) ≈ (530,  1840,  2480) Hz
///   /i/   (F1, F2, F3) ≈ (270,  2290,  3010) Hz
///   /o/   (F1, F2, F3) ≈ (570,   840,  2410) Hz
///   /u/   (F1, F2, F3) ≈ (300,   870,  2240) Hz
///
/// <b>Time-varying formants</b> belong to a formant <em>frame</em> at a
/// control-surface lane bound to <c>ModTarget.Formant1</c> / <c>Formant2</c> /
/// <c>Formant3</c>; the morph-lane modulator's waveform sweeps the named
/// formant between its base value and base × ratio. That keeps this type
/// pure data — there's no <c>Animation</c> field on Formant.
/// </summary>
public sealed record Formant(
    float FrequencyHz,
    float BandwidthHz,
    float Gain);

/// <summary>
/// A voice's complete formant loadout: one frame with 1..N formants. Two
/// functional uses:
///   1. <b>Vowel synthesis</b> — F1/F2/F3 form the dominant peaks of a
///      vowel's spectral envelope; the formant filter (N parallel biquads
///      driven by this set) shapes the voice's noise/saw spectrum to make
///      it sound like an /a/, /e/, /i/, /o/, or /u/.
///   2. <b>Screamo's gnarl texture seed</b> — formants on the saw wave
///      produce vowel-shaped drone behind/around the harsh core, instead
///      of a flat-spectrum noise.
///
/// The frame is <b>static per voice</b>; morphing formants over time
/// (e.g., F1: 730 → 800 Hz over the note) routes through a control lane.
/// </summary>
public sealed record FormantFrame(IReadOnlyList<Formant> Formants);
