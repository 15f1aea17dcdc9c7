// Stand-in for the engine's audio (see ../../README.md): clips of samples, sources that play,
// loop, stop and start on the DSP clock, the listener's output and its spectrum, and a mixer
// whose named parameters snapshots move.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        float[] data;
        int channels, frequency, samples;

        public float length => (float)samples / frequency;

        /// <summary>A silent clip of the given length, until SetData gives it samples.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };

        public bool SetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            System.Array.Copy(data, 0, this.data, start, System.Math.Min(data.Length, this.data.Length - start));
            return true;
        }

        internal float Sample(double seconds, int channel)
        {
            long index = (long)System.Math.Floor(seconds * frequency);
            return index < 0 || index >= samples ? 0f : data[index * channels + System.Math.Min(channel, channels - 1)];
        }
    }

    public class AudioSource : Behaviour
    {
        internal bool started;
        double scheduled = -1;
        readonly List<(AudioClip clip, float time)> shots = new List<(AudioClip, float)>();

        public AudioClip clip { get; set; }
        float vol = 1f;
        public float volume { get => vol; set => vol = Mathf.Clamp01(value); }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public float time { get; set; }

        public void Play()
        {
            scheduled = -1;
            time = 0;
            isPlaying = clip != null;
        }

        public void PlayScheduled(double time)
        {
            Stop();
            scheduled = time;
        }

        public void Stop()
        {
            scheduled = -1;
            time = 0;
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip) => shots.Add((clip, 0f));

        internal static List<AudioSource> Audible() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<AudioSource>()).Where(s => s.enabled).ToList();

        internal static void Step(float seconds)
        {
            foreach (var source in Audible())
            {
                if (source.scheduled >= 0 && AudioSettings.dspTime >= source.scheduled)
                {
                    double late = AudioSettings.dspTime - source.scheduled;
                    source.Play();
                    source.time = (float)late;
                }
                else if (source.isPlaying)
                {
                    source.time += seconds;
                    if (source.time >= source.clip.length)
                    {
                        if (source.loop) source.time %= source.clip.length;
                        else source.Stop();
                    }
                }
                for (int i = source.shots.Count - 1; i >= 0; i--)
                {
                    var shot = source.shots[i];
                    if (shot.time + seconds >= shot.clip.length) source.shots.RemoveAt(i);
                    else source.shots[i] = (shot.clip, shot.time + seconds);
                }
            }
        }

        /// <summary>This source's output at the given seconds before now.</summary>
        internal float Output(double before, int channel)
        {
            float sum = 0f;
            if (isPlaying)
            {
                double at = time - before;
                if (loop && at < 0) at += clip.length;
                sum += clip.Sample(at, channel);
            }
            foreach (var shot in shots) sum += shot.clip.Sample(shot.time - before, channel);
            return sum * volume;
        }
    }

    public static class AudioSettings
    {
        public static double dspTime { get; internal set; }
        /// <summary>
        /// Fixed at 48000 in this stub, whereas Unity reports the output device's rate.
        /// </summary>
        public static int outputSampleRate => 48000;
    }

    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public class AudioListener : Behaviour
    {
        /// <summary>The last samples.Length samples that the playing sources sent out.</summary>
        public static void GetOutputData(float[] samples, int channel)
        {
            var sources = AudioSource.Audible();
            for (int i = 0; i < samples.Length; i++)
            {
                double before = (double)(samples.Length - i) / AudioSettings.outputSampleRate;
                samples[i] = sources.Sum(s => s.Output(before, channel));
            }
        }

        /// <summary>The windowed magnitude spectrum of the output: size bins from 0 Hz to half the sample rate.</summary>
        public static float[] GetSpectrumData(int size, int channel, FFTWindow window)
        {
            // This stub does not check size, while Unity's spectrum call takes only a power of two
            // from 64 to 8192.
            int n = size * 2;
            var samples = new float[n];
            GetOutputData(samples, channel);
            var re = new double[n];
            var im = new double[n];
            for (int i = 0; i < n; i++) re[i] = samples[i] * Window(window, i, n);
            Fourier(re, im);
            var spectrum = new float[size];
            for (int k = 0; k < size; k++) spectrum[k] = (float)(System.Math.Sqrt(re[k] * re[k] + im[k] * im[k]) * 2 / n);
            return spectrum;
        }

        static double Window(FFTWindow window, int i, int n)
        {
            double a = 2 * System.Math.PI * i / (n - 1);
            switch (window)
            {
                case FFTWindow.Triangle: return 1 - System.Math.Abs((i - (n - 1) / 2.0) / ((n - 1) / 2.0));
                case FFTWindow.Hamming: return 0.54 - 0.46 * System.Math.Cos(a);
                case FFTWindow.Hanning: return 0.5 - 0.5 * System.Math.Cos(a);
                case FFTWindow.Blackman: return 0.42 - 0.5 * System.Math.Cos(a) + 0.08 * System.Math.Cos(2 * a);
                case FFTWindow.BlackmanHarris:
                    return 0.35875 - 0.48829 * System.Math.Cos(a) + 0.14128 * System.Math.Cos(2 * a) - 0.01168 * System.Math.Cos(3 * a);
                default: return 1;
            }
        }

        /// <summary>In-place radix-2 fast Fourier transform; the length is a power of two.</summary>
        static void Fourier(double[] re, double[] im)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    (re[i], re[j]) = (re[j], re[i]);
                    (im[i], im[j]) = (im[j], im[i]);
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double angle = -2 * System.Math.PI / len;
                for (int i = 0; i < n; i += len)
                    for (int k = 0; k < len / 2; k++)
                    {
                        double wr = System.Math.Cos(angle * k), wi = System.Math.Sin(angle * k);
                        int p = i + k, q = p + len / 2;
                        double xr = re[q] * wr - im[q] * wi, xi = re[q] * wi + im[q] * wr;
                        re[q] = re[p] - xr;
                        im[q] = im[p] - xi;
                        re[p] += xr;
                        im[p] += xi;
                    }
            }
        }
    }

    public class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency { get; set; } = 5000f;
        public float lowpassResonanceQ { get; set; } = 1f;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer of named parameters; the host names them and their first values.</summary>
    public class AudioMixer : Object
    {
        internal static readonly List<AudioMixer> all = new List<AudioMixer>();
        readonly Dictionary<string, float> values;
        Dictionary<string, float> from, to;
        float duration, elapsed;

        public AudioMixer(string name, Dictionary<string, float> parameters)
        {
            this.name = name;
            values = new Dictionary<string, float>(parameters);
            all.Add(this);
        }

        /// <summary>
        /// In this stub a later snapshot transition overwrites a value set here. In Unity a
        /// parameter set with SetFloat stays under script control, and snapshots do not move it
        /// until ClearFloat.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            if (!values.ContainsKey(name)) return false;
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);

        internal void Transition(Dictionary<string, float> target, float seconds)
        {
            from = target.Keys.Where(values.ContainsKey).ToDictionary(k => k, k => values[k]);
            to = target;
            duration = seconds;
            elapsed = 0;
            Advance(0);
        }

        void Advance(float seconds)
        {
            if (to == null) return;
            elapsed += seconds;
            float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            foreach (var key in from.Keys) values[key] = from[key] + (to[key] - from[key]) * t;
            if (t >= 1f) to = null;
        }

        internal static void Step(float seconds)
        {
            foreach (var mixer in all) mixer.Advance(seconds);
        }
    }

    /// <summary>A set of values for its mixer's parameters.</summary>
    public class AudioMixerSnapshot : Object
    {
        readonly Dictionary<string, float> values;

        public AudioMixerSnapshot(AudioMixer mixer, string name, Dictionary<string, float> values)
        {
            audioMixer = mixer;
            this.name = name;
            this.values = values;
        }

        public AudioMixer audioMixer { get; }

        /// <summary>Moves the mixer's parameters to this snapshot's values over the given seconds.</summary>
        public void TransitionTo(float timeToReach) => audioMixer.Transition(values, timeToReach);
    }
}
