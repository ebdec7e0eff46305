// Stand-in for Mono.Android (plain host stand-in): Android.Speech (names of the speech recognizer intent).
using System;

namespace Android.Speech
{
    public class RecognizerIntent : Java.Lang.Object
    {
        public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
        public const string ExtraLanguage = "android.speech.extra.LANGUAGE";
        public const string ExtraPrompt = "android.speech.extra.PROMPT";
        public const string ExtraResults = "android.speech.extra.RESULTS";

        RecognizerIntent()
        {
        }
    }
}
