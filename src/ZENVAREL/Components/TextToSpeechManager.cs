/*
 * Wraps a TextToSpeechEngine as a component offering speak, stop and configure commands. It also
 * stores the voice, volume and rate in a Configuration entry of the text-speaker package catalog.
 * After disposal, IsSpeaking returns false and Speak and Stop silently do nothing.
 * PromptForConfiguration, Load and Save throw ObjectDisposedException instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using NLog;

using ZENVAREL.Audio;
using ZENVAREL.Persistence;

namespace ZENVAREL.Components
{
    [ExcludeFromCodeCoverage]
    internal class TextToSpeechManager: Component, Protocols.ITextToSpeechCommands, IApplicationComponentPackagePersistor
    {
        private readonly TextToSpeechEngine m_Speaker;
        private bool m_bDisposed = false;

        public TextToSpeechManager()
        {
            m_Speaker = new TextToSpeechEngine();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls dispose the engine only once, and it gates
            // every public member afterwards.
            if (!this.m_bDisposed)
            {
                if (disposing)
                {
                    m_Speaker.Dispose();
                }

                this.m_bDisposed = true;
            }

            base.Dispose(disposing);
        }

        #region ITextToSpeechCommands implementation

        public bool IsSpeaking
        {
            get { return (!m_bDisposed) && m_Speaker.IsSpeaking; }
        }

        public void Speak(string strMessage)
        {
            if (!m_bDisposed)
            {
                // The call is asynchronous and returns at once, so IsSpeaking is how callers track
                // progress.
                m_Speaker.SpeakAsync(strMessage);
            }
        }

        public void Stop()
        {
            if (!m_bDisposed)
            {
                m_Speaker.StopSpeaking();
            }
        }

        public void PromptForConfiguration()
        {
            if (m_bDisposed)
            {
                throw new ObjectDisposedException("TextToSpeechManager");
            }

            m_Speaker.EditSettings(null);
        }

        #endregion ITextToSpeechCommands implementation


        void IApplicationComponentPackagePersistor.Load(ProjectPackage pkg)
        {
            if (m_bDisposed)
            {
                throw new ObjectDisposedException("TextToSpeechManager");
            }

            var catalog = GetCatalog(pkg);

            var entry = catalog.FindEntry(c_strCatalogEntryName);
            if (entry != null)
            {
                var reader = new StoreReader(catalog.GetStoreContainer(entry));

                // These locals are seeded with the engine's current values because TryGet takes
                // them by ref. Each setting is applied only when its key is found.
                string strVoice = m_Speaker.Voice;
                int i32Rate = m_Speaker.Rate;
                int i32Volume = m_Speaker.Volume;

                if (reader.UserSettings.TryGet("voice-name", ref strVoice))
                {                     
                    try
                    {
                        m_Speaker.Voice = strVoice;
                    }
                    catch (ArgumentException x)
                    {
                        LogManager.GetCurrentClassLogger().Error(x, "Error changing voice to " + strVoice);
                    }
                }

                if (reader.UserSettings.TryGet("speaking-volume", ref i32Volume))
                {
                    m_Speaker.Volume = i32Volume;
                }

                if (reader.UserSettings.TryGet("speaking-rate", ref i32Rate))
                {
                    m_Speaker.Rate = i32Rate;
                }
            }
        }

        void IApplicationComponentPackagePersistor.Save(ProjectPackage pkg, PersistentScope Scope)
        {
            if (m_bDisposed)
            {
                throw new ObjectDisposedException("TextToSpeechManager");
            }

            var catalog = GetCatalog(pkg);

            // This component saves under user or application scope, not project scope. The values
            // are written to the UserSettings section, which is where Load reads them from.
            if (Scope.HasFlag(PersistentScope.UserSettings) || Scope.HasFlag(PersistentScope.ApplicationSettings))
            {
                var entry = new CatalogEntry(c_strCatalogEntryName);

                catalog.AddOrUpdate(entry, Scope, writerContainer =>
                {
                    var writer = writerContainer.UserSettings;

                    writer.Set("voice-name", m_Speaker.Voice);
                    writer.Set("speaking-volume", m_Speaker.Volume);
                    writer.Set("speaking-rate", m_Speaker.Rate);
                });
            }
        }

        private Catalog GetCatalog(ProjectPackage pkg)
        {
            return pkg.GetCatalog(new ContainerPath("text-speaker"));
        }

        private const string c_strCatalogEntryName = "Configuration";
    }
}
