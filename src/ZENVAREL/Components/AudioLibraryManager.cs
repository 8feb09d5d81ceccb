/*
 * Keeps the list of audio clips in memory and plays them through one shared SoundPlayer. The user
 * can replace the list through an editor dialog. The list is also persisted in the package catalog
 * at "audio-clip-store". Load only appends to the list, while DoNew, DoLoadStarted and DoClose
 * empty it, so a load after DoLoadStarted yields just the stored clips. Save writes every clip
 * under its instance id and then passes the current ids to the catalog for removing stale entries.
 */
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
        /// <summary>
        /// Written as the creation id of every saved entry and required when loading, so catalog
        /// entries of any other kind are skipped.
        /// </summary>
        private const string ClipCreationId = "audio-clip";

        private IContainer components;

        private readonly List<AudioClip> m_Clips = new List<AudioClip>();
        /// <summary>
        /// Shared by all clips, so starting one clip stops whatever was playing.
        /// </summary>
        private readonly System.Media.SoundPlayer m_SoundPlayer = new System.Media.SoundPlayer();

        public AudioLibraryManager() => this.InitializeComponent();

        public AudioLibraryManager(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        public void EditClips()
        {
            using (var frmEditor = new frmClipEditor(this.m_Clips))
            {
                // Cancelling leaves the list untouched; on OK the list is replaced wholesale by
                // the editor's result.
                if (frmEditor.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.m_Clips.Clear();
                foreach (var c in frmEditor.Clips)
                {
                    this.m_Clips.Add(c);
                }
            }
        }

        public void PlayClip(string strName)
        {
            // The match ignores case, and the first clip wins when names repeat.
            var c = this.m_Clips.FirstOrDefault(x => string.Equals(strName, x.Name, StringComparison.OrdinalIgnoreCase));
            if (c != null)
            {
                c.Play(this.m_SoundPlayer);
                return;
            }

            // Without a Site a missing name is silently ignored; otherwise the error goes through
            // the site's Optionally helper to an IErrorReporter.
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
                // Entries whose instance id is not a Guid, or whose creation id differs, are
                // skipped.
                if (!Guid.TryParse(entry.InstanceId, out var id) || !string.Equals(entry.CreationId, ClipCreationId, StringComparison.Ordinal))
                {
                    continue;
                }

                // Each clip reads from its own entry's store container.
                this.m_Clips.Add(new AudioClip(id, entry.Name, new StoreReader(cat.GetStoreContainer(entry))));
            }
        }

        void IApplicationComponentPackagePersistor.Save(ProjectPackage pkg, PersistentScope Scope)
        {
            // Nothing is written unless the scope includes Settings or Project; the entries
            // themselves are always stored with Settings scope.
            if (!Scope.HasFlag(PersistentScope.Settings) && !Scope.HasFlag(PersistentScope.Project))
            {
                return;
            }

            var lstIdsToRemove = new List<string>();
            var cat = GetStoreCatalog(pkg);
            foreach (var ac in this.m_Clips)
            {
                var strInstanceId = ac.InstanceId.ToString();
                // Collects the id of every clip still held, and after the loop this list goes to
                // RemoveIfNotPresent.
                lstIdsToRemove.Add(strInstanceId);
                cat.AddOrUpdate(new CatalogEntry(strInstanceId, ClipCreationId, ac.Name), PersistentScope.Settings, sw => ac.Save(sw));
            }

            cat.RemoveIfNotPresent(lstIdsToRemove);
        }

        private static Catalog GetStoreCatalog(ProjectPackage pkg)
        {
            return pkg.GetCatalog(new ContainerPath("audio-clip-store"));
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
