// Stand-in for the AVPro Video plug-in (RenderHeads.Media.AVProVideo): media files play over simulated time, nothing is decoded.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace RenderHeads.Media.AVProVideo
{
    /// <summary>
    /// Only these eases exist in this stub, while DOTween also offers Expo, Circ, Elastic, Bounce
    /// and Flash eases, so code that uses those will not compile against it.
    /// </summary>
    public enum ErrorCode { None, LoadFailed, DecodeFailed }

    public interface IMediaControl
    {
        void Play();
        void Pause();
        void Stop();
        void Rewind();
        void Seek(float timeMs);
        bool IsPlaying();
        bool IsPaused();
        bool IsFinished();
        float GetCurrentTimeMs();
        void SetVolume(float volume);
        float GetVolume();
        void SetLooping(bool looping);
        bool CanPlay();
    }

    public interface IMediaInfo
    {
        float GetDurationMs();
        bool HasVideo();
        bool HasAudio();
    }

    // Listeners get (player, event, error code); one that throws is logged and the rest still run.
    public class MediaPlayerEvent
    {
        public enum EventType { MetaDataReady, ReadyToPlay, Started, FirstFrameReady, FinishedPlaying, Error }

        readonly List<Action<MediaPlayer, EventType, ErrorCode>> listeners = new List<Action<MediaPlayer, EventType, ErrorCode>>();

        public void AddListener(Action<MediaPlayer, EventType, ErrorCode> call) { listeners.Add(call); }
        public void RemoveListener(Action<MediaPlayer, EventType, ErrorCode> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke(MediaPlayer player, EventType type, ErrorCode code)
        {
            foreach (var call in listeners.ToArray())
            {
                try
                {
                    call(player, type, code);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message);
                }
            }
        }
    }

    public class MediaPlayer : MonoBehaviour, IMediaControl, IMediaInfo
    {
        public enum FileLocation { AbsolutePathOrURL, RelativeToProjectFolder, RelativeToStreamingAssetsFolder, RelativeToDataFolder, RelativeToPersistentDataFolder }

        public bool m_Loop;
        public FileLocation m_VideoLocation = FileLocation.RelativeToStreamingAssetsFolder;
        public string m_VideoPath;
        public MediaPlayerEvent Events { get; } = new MediaPlayerEvent();
        public IMediaControl Control { get { return this; } }
        public IMediaInfo Info { get { return this; } }
        public bool VideoOpened { get { return loaded; } }

        bool loaded, hasVideo, hasAudio, playing, paused, finished, readySent, startedSent, openFailed;
        float durationMs, positionMs, volume = 1f;

        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
        {
            m_VideoLocation = location;
            m_VideoPath = path;
            loaded = playing = paused = finished = readySent = startedSent = openFailed = false;
            positionMs = 0f;
            string full = location == FileLocation.RelativeToStreamingAssetsFolder ? Path.Combine(Application.streamingAssetsPath, path)
                : location == FileLocation.RelativeToPersistentDataFolder ? Path.Combine(Application.persistentDataPath, path)
                : location == FileLocation.RelativeToProjectFolder ? Path.Combine(Environment.CurrentDirectory, path)
                : location == FileLocation.RelativeToDataFolder ? Path.Combine(AppContext.BaseDirectory, path)
                : path;
            if (!File.Exists(full))
            {
                Debug.LogError("[AVProVideo] File not found: " + full);
                openFailed = true;
                return false;
            }
            string ext = Path.GetExtension(full).ToLowerInvariant();
            hasAudio = true;
            // The track kinds here come from the file extension, or from MP4 handler boxes when
            // those are found, rather than from opening the streams as AVPro Video does.
            hasVideo = Array.IndexOf(new[] { ".wav", ".mp3", ".m4a", ".ogg", ".aac" }, ext) < 0;
            double seconds = -1;
            using (FileStream f = File.OpenRead(full))
            {
                if (ext == ".wav")
                {
                    seconds = WavSeconds(f);
                }
                else if (ext == ".mp4" || ext == ".m4a" || ext == ".mov")
                {
                    bool video = false, audio = false;
                    seconds = Mp4Seconds(f, 0, f.Length, ref video, ref audio);
                    if (video || audio)
                    {
                        hasVideo = video;
                        hasAudio = audio;
                    }
                }
            }
            // If the duration isn't found in a WAV or MP4-family header, this stub uses 10
            // seconds, whereas AVPro Video reads it from the media it opens. Nothing is decoded
            // here, so there are never any frames or sound.
            durationMs = (float)((seconds > 0 ? seconds : 10.0) * 1000.0);
            loaded = true;
            playing = autoPlay;
            return true;
        }

        void Update()
        {
            if (openFailed)
            {
                openFailed = false;
                Events.Invoke(this, MediaPlayerEvent.EventType.Error, ErrorCode.LoadFailed);
            }
            if (!loaded)
            {
                return;
            }
            if (!readySent)
            {
                readySent = true;
                Events.Invoke(this, MediaPlayerEvent.EventType.MetaDataReady, ErrorCode.None);
                Events.Invoke(this, MediaPlayerEvent.EventType.ReadyToPlay, ErrorCode.None);
                if (hasVideo)
                {
                    Events.Invoke(this, MediaPlayerEvent.EventType.FirstFrameReady, ErrorCode.None);
                }
            }
            if (!playing)
            {
                return;
            }
            if (!startedSent)
            {
                startedSent = true;
                Events.Invoke(this, MediaPlayerEvent.EventType.Started, ErrorCode.None);
            }
            // Playback in this stub advances by Time.deltaTime, so Time.timeScale speeds it up,
            // slows it down or freezes it. AVPro Video plays on the media's own clock instead.
            positionMs += Time.deltaTime * 1000f;
            if (positionMs < durationMs)
            {
                return;
            }
            if (m_Loop)
            {
                positionMs = durationMs > 0f ? positionMs % durationMs : 0f;
                return;
            }
            positionMs = durationMs;
            playing = false;
            finished = true;
            Events.Invoke(this, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
        }

        public void Play()
        {
            if (!loaded)
            {
                return;
            }
            if (finished)
            {
                positionMs = 0f;
                finished = false;
            }
            playing = true;
            paused = false;
        }

        public void Pause() { paused = loaded; playing = false; }
        public void Stop() { playing = paused = false; }
        public void Rewind() { Seek(0f); }
        public void Seek(float timeMs) { positionMs = Mathf.Clamp(timeMs, 0f, durationMs); finished &= positionMs >= durationMs; }
        public bool IsPlaying() { return playing; }
        public bool IsPaused() { return paused; }
        public bool IsFinished() { return finished; }
        public float GetCurrentTimeMs() { return positionMs; }
        /// <summary>
        /// This stub only stores the number and never plays audio, unlike AVPro Video, which
        /// applies the volume to the sound that is playing.
        /// </summary>
        public void SetVolume(float v) { volume = Mathf.Clamp01(v); }
        public float GetVolume() { return volume; }
        public void SetLooping(bool looping) { m_Loop = looping; }
        public bool CanPlay() { return loaded; }
        public float GetDurationMs() { return loaded ? durationMs : 0f; }
        public bool HasVideo() { return loaded && hasVideo; }
        public bool HasAudio() { return loaded && hasAudio; }

        static long ReadBE(Stream f, int n)
        {
            long v = 0;
            for (int i = 0; i < n; i++)
            {
                v = (v << 8) | (byte)f.ReadByte();
            }
            return v;
        }

        static string ReadTag(Stream f)
        {
            var b = new byte[4];
            f.ReadExactly(b);
            return System.Text.Encoding.ASCII.GetString(b);
        }

        // MP4 boxes: the duration is mvhd's duration / timescale; hdlr boxes name the track kinds.
        static double Mp4Seconds(Stream f, long pos, long end, ref bool video, ref bool audio)
        {
            double seconds = -1;
            while (pos + 8 <= end)
            {
                f.Position = pos;
                long size = ReadBE(f, 4), header = 8;
                string type = ReadTag(f);
                if (size == 1)
                {
                    size = ReadBE(f, 8);
                    header = 16;
                }
                else if (size == 0)
                {
                    size = end - pos;
                }
                if (size < header || pos + size > end)
                {
                    break;
                }
                if (type == "moov" || type == "trak" || type == "mdia")
                {
                    double inner = Mp4Seconds(f, pos + header, pos + size, ref video, ref audio);
                    seconds = inner > 0 ? inner : seconds;
                }
                else if (type == "mvhd")
                {
                    int version = f.ReadByte();
                    f.Position += 3 + (version == 1 ? 16 : 8);
                    long scale = ReadBE(f, 4), duration = ReadBE(f, version == 1 ? 8 : 4);
                    seconds = scale > 0 ? (double)duration / scale : -1;
                }
                else if (type == "hdlr")
                {
                    f.Position = pos + header + 8;
                    string kind = ReadTag(f);
                    video |= kind == "vide";
                    audio |= kind == "soun";
                }
                pos += size;
            }
            return seconds;
        }

        // WAV: the data chunk's size / the fmt chunk's byte rate.
        static double WavSeconds(Stream f)
        {
            if (f.Length < 12 || ReadTag(f) != "RIFF")
            {
                return -1;
            }
            f.Position = 8;
            if (ReadTag(f) != "WAVE")
            {
                return -1;
            }
            long byteRate = 0;
            while (f.Position + 8 <= f.Length)
            {
                string id = ReadTag(f);
                var b = new byte[4];
                f.ReadExactly(b);
                long size = BitConverter.ToUInt32(b, 0), next = f.Position + size + (size & 1);
                if (id == "fmt ")
                {
                    f.Position += 8;
                    f.ReadExactly(b);
                    byteRate = BitConverter.ToUInt32(b, 0);
                }
                else if (id == "data")
                {
                    return byteRate > 0 ? (double)size / byteRate : -1;
                }
                f.Position = next;
            }
            return -1;
        }
    }

    /// <summary>
    /// This stub only holds a reference to its player and draws nothing, unlike AVPro Video's
    /// DisplayUGUI, which renders the player's video frames into the UI.
    /// </summary>
    public class DisplayUGUI : MaskableGraphic
    {
        public MediaPlayer _mediaPlayer;
    }
}
