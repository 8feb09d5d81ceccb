using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;

namespace ZENVAREL.Components
{
    public class AudioLibraryManager : Component, IApplicationComponentPersistor, IApplicationComponentPackagePersistor, IAudioLibraryCommands
    {
        private const string ClipCreationId = "audio-clip";

        private IContainer components;

        private readonly List<AudioClip> m_Clips = new List<AudioClip>();
        private readonly System.Media.SoundPlayer m_SoundPlayer = new System.Media.SoundPlayer();

        public AudioLibraryManager() => this.InitializeComponent();

        public AudioLibraryManager(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        public void EditClips()
        {
            using (var writer = new frmClipEditor(this.m_Clips))
            {
                if (writer.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.m_Clips.Clear();
                foreach (var c in writer.Clips)
                {
                    this.m_Clips.Add(c);
                }
            }
        }

        public void PlayClip(string strName)
        {
            var c = this.m_Clips.FirstOrDefault(x => string.Equals(strName, x.Name, StringComparison.OrdinalIgnoreCase));
            if (c != null)
            {
                c.Play(this.m_SoundPlayer);
                return;
            }

            this.Site?.Optionally<IErrorReporter>(er => er.ShowError("Audio clip '" + strName + "' not found"));
        }

        public void PlayClip(AudioClip c)
        {
            if (c == null)
            {
                throw new ArgumentNullException(nameof(c));
            }

            c.Play(this.m_SoundPlayer);
        }

        public void Stop() => this.m_SoundPlayer.Stop();

        #region IApplicationComponentPackagePersistor Members

        bool IApplicationComponentPersistor.QueryClose() => true;

        void IApplicationComponentPersistor.DoClose() => this.m_Clips.Clear();

        void IApplicationComponentPersistor.DoLoadComplete()
        {
        }

        void IApplicationComponentPersistor.DoLoadStarted() => this.m_Clips.Clear();

        void IApplicationComponentPersistor.DoNew() => this.m_Clips.Clear();

        void IApplicationComponentPackagePersistor.Load(ProjectPackage pkg)
        {
            var cat = GetStoreCatalog(pkg);
            foreach (var entry in cat.Entries)
            {
                var strCreationId = entry.CreationId;
                var strInstanceId = entry.InstanceId;
                var strName = entry.Name;
                var store = cat.GetStoreContainer(entry);

                if (!Guid.TryParse(strInstanceId, out var id) || !string.Equals(strCreationId, ClipCreationId, StringComparison.Ordinal))
                {
                    continue;
                }

                var rd = new StoreReader(store);
                var clip = new AudioClip(id, strName, rd);
                this.m_Clips.Add(clip);
            }
        }

        void IApplicationComponentPackagePersistor.Save(ProjectPackage pkg, PersistentScope Scope)
        {
            if (!Scope.HasFlag(PersistentScope.Settings) && !Scope.HasFlag(PersistentScope.Project))
            {
                return;
            }

            var lstIdsToRemove = new List<string>();
            var cat = GetStoreCatalog(pkg);
            foreach (var ac in this.m_Clips)
            {
                var strInstanceId = ac.InstanceId.ToString();
                lstIdsToRemove.Add(strInstanceId);
                var ce = new CatalogEntry(strInstanceId, ClipCreationId, ac.Name);
                cat.AddOrUpdate(ce, PersistentScope.Settings, sw => ac.Save(sw));
            }

            cat.RemoveIfNotPresent(lstIdsToRemove);
        }

        private static Catalog GetStoreCatalog(ProjectPackage pkg)
        {
            var cp = new ContainerPath("audio-clip-store");
            return pkg.GetCatalog(cp);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
                this.m_SoundPlayer.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
