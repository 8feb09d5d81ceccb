/*
 * Holds one sound clip as a stream with an id and a display name, plays it through a supplied
 * SoundPlayer and writes it to a store. A clip can be built from a file on disk (capped in size),
 * from a resource, from a store reader, or by cloning. The store constructor reads the entry
 * "clip" and Save writes that same entry, so a saved clip loads back from its container.
 */
using System;
using System.IO;
using System.Media;

using ZENVAREL.Persistence;

namespace ZENVAREL.Components
{
    public class AudioClip
    {
        private readonly Guid m_Id;
        private readonly Stream m_sClip;
        private const int MaxAudioClipLength = 1100;

        public AudioClip(string strFilename)
        {
            this.Name = Path.GetFileNameWithoutExtension(strFilename);
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentException("Name");
            }

            var finfo = new FileInfo(strFilename);
            // The limit is 1100 * 1024 = 1,126,400 bytes; a file of exactly that length is
            // accepted and one more byte throws.
            if (finfo.Length > MaxAudioClipLength * 1024)
            {
                throw new AudioClipException(this.Name, $"The audio clip must be less than {MaxAudioClipLength} KiB");
            }

            // The capacity is preset to the file length; the int cast holds because the check
            // above bounds the length.
            this.m_sClip = new MemoryStream((int) finfo.Length);
            using (var input = File.OpenRead(strFilename))
            {
                // After copying, the stream's position is at its end, which is why Play rewinds
                // before handing it over.
                input.CopyTo(this.m_sClip);
            }
            this.m_Id = Guid.NewGuid();
        }

        internal AudioClip(System.Resources.ResourceManager rm, string strResourceName)
        {
            this.m_sClip = rm.GetStream(strResourceName);
            this.Name = strResourceName;
            this.m_Id = Guid.NewGuid();
        }

        private AudioClip(Guid id, string strName, Stream msClip)
        {
            this.m_Id = id;
            this.Name = strName;
            this.m_sClip = msClip;
        }

        public AudioClip(Guid id, string strName, IStoreReader sr)
        {
            if (string.IsNullOrEmpty(strName))
            {
                throw new ArgumentException("strName");
            }

            this.m_Id = id;
            this.Name = strName;

            // A null result means the container has no "clip" entry.
            this.m_sClip = sr.FindAudioWave("clip");
            if (this.m_sClip == null)
            {
                throw new ArgumentException("sr does not contain an audio clip");
            }
        }

        public AudioClip Clone()
        {
            // The clone keeps the same id and the very same stream object, so both share one read
            // position.
            return new AudioClip(this.m_Id, this.Name, this.m_sClip);
        }

        public Guid InstanceId => this.m_Id;

        public string Name { get; set; }


        public void Play(SoundPlayer Player)
        {
            // Stopping first and then seeking to 0 makes every play start from the beginning, even
            // after an earlier play has read the shared stream.
            Player.Stop();
            this.m_sClip.Seek(0, SeekOrigin.Begin);
            Player.Stream = this.m_sClip;
            Player.Play();
        }

        public override string ToString()
        {
            return this.Name;
        }

        internal void Save(IStoreWriter sw)
        {
            sw.ReplaceWaveClip("clip", this.m_sClip);
        }
    }
}
