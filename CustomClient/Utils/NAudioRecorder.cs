using CustomClient.AppData;
using NAudio.Wave;
using System;
using System.IO;

namespace CustomClient.Utils
{
    /// <summary>
    /// Records the microphone into the cache folder: a wav while recording, an mp3 of the same name
    /// once stopped. Recording stops by itself after the given number of seconds.
    /// </summary>
    public class NAudioRecorder
    {
        private WaveInEvent waveIn;
        private WaveFileWriter writer;
        private int maxSeconds;

        public string fileName;

        public bool recording;

        public static bool ExistActiveMicrophone()
        {
            try
            {
                return WaveInEvent.DeviceCount > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void SetFileName(string fileName, int maxSeconds)
        {
            this.fileName = fileName;
            this.maxSeconds = maxSeconds;
        }

        public void StartRec()
        {
            waveIn = new WaveInEvent { WaveFormat = new WaveFormat(8000, 16, 1) };
            writer = new WaveFileWriter(App.CacheFile + fileName, waveIn.WaveFormat);
            waveIn.DataAvailable += (sender, e) =>
            {
                writer.Write(e.Buffer, 0, e.BytesRecorded);
                if (writer.TotalTime.TotalSeconds >= maxSeconds) waveIn.StopRecording();
            };
            waveIn.StartRecording();
            recording = true;
        }

        /// <summary>
        /// Stops and leaves the recording as an mp3 beside the wav.
        /// </summary>
        public void StopRec()
        {
            if (!recording) return;
            recording = false;
            waveIn.StopRecording();
            waveIn.Dispose();
            writer.Dispose();
            var wav = App.CacheFile + fileName;
            SilkProvider.Convert(wav, Path.ChangeExtension(wav, ".mp3"), "");
        }

        /// <summary>
        /// 音频时长（秒）：各帧采样数之和
        /// </summary>
        public int GetSeconds(string audioFilePath)
        {
            using (var stream = File.OpenRead(audioFilePath))
            {
                Id3v2Tag.ReadTag(stream);
                double seconds = 0;
                Mp3Frame frame;
                while ((frame = Mp3Frame.LoadFromStream(stream)) != null)
                {
                    seconds += (double)frame.SampleCount / frame.SampleRate;
                }
                return (int)seconds;
            }
        }
    }
}
