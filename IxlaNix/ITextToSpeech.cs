/*
 * Declares a platform hook that speaks a given text aloud.
 */
namespace IxlaNix
{
    public interface ITextToSpeech
    {
        void Speak(string text);
    }
}
