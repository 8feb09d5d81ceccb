namespace ZENVAREL.Protocols
{
    /// <summary>
    /// The program's speech service.
    /// </summary>
    public interface ITextToSpeechCommands
    {
        bool IsSpeaking { get; }
        void Speak(string strMessage);
        void Stop();
        void PromptForConfiguration();
    }

    /// <summary>
    /// The program's audio clips (AUDIO commands).
    /// </summary>
    public interface IAudioLibraryCommands
    {
        void PlayClip(string strName);
        void Stop();
    }

    /// <summary>
    /// The program's reporting service.
    /// </summary>
    public interface IReporting
    {
    }
}
