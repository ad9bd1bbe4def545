/*
 * Holds the help-screen text in one static field, which getLanguage sets from the device's system
 * language: German selects the German text, and every other language selects the English one.
 * Until getLanguage runs, helpText keeps its placeholder value, so callers such as the help screen
 * must call getLanguage before reading it.
 */
using UnityEngine;
using UnityEngine.UI;

public static class LocalizationText
{
    /// <summary>
    /// Placeholder value that is shown only if helpText is read before getLanguage runs.
    /// </summary>
    public static string helpText = "START";

    public static void getLanguage()
    {
        // Application.systemLanguage reports the device language; regional variants are not told
        // apart here.
        SystemLanguage lang = Application.systemLanguage;
        switch (lang)
        {
            case SystemLanguage.German:
                SetDeutsch();
                break;
            // Every language other than German, including an unknown one, falls back to English.
            default:
                setEnglish();
                break;
        }
    }

    static void setEnglish()
    {
        // The text promises a hint after 45 seconds and then every 15 seconds, which matches
        // ResetTime and the 15f reset in FindDog.CheckTimer. It also says panning works only after
        // zooming in, which matches the 55 degree check in CameraMove.PanCamera. Changing those
        // values means editing this text and the German one as well.
        helpText =  "This is Dobby Dog. \n" +
                    "He likes to travel a lot. But what he likes even more, is hiding in the most difficult places during his travels. "+
                    "Therefore, it's very convenient for him that you will now accompany him on his travels. \n" +
                    "Can you find him? \n\n" +

                    "Here are a few tips, to make it easier for you: \n" +
                    "If you put two fingers on the image (not too far apart from each other)\n" +
                    "and then move the fingers towards each other or away from each other, you can zoom in or zoom out. As soon as you have zoomed in you can also move the image to the left and to the right. \n" +
                    "That way you can get a better look at your surroundings. If you have found him, tap on him and he will hide in another place. Some hiding places are a bit easier, others are more difficult to find. \n" +
                    "After 45 seconds, you'll get a clue where he is hiding.\n" +
                    "If you have not found him yet, that is not a problem. The clue will appear every 15 seconds until you find Dobby Dog. \n\n" +
                    "Rejoice! Dobby Dog is already quite excited. \n\n" +

                    "If you or your parents still have questions/comments/critiques, then ask your parents to write us an email to: contact@kidsgames.example! We will get back to you as soon as possible.";


    }

    static void SetDeutsch()
    {
        // Same content as the English text but with explicit line breaks. Both texts must be kept
        // in sync by hand, since nothing links them to the game's timing or controls.
        helpText =  "Das ist Honky Hund. \n" +
                    "Er reist gerne und viel. \n"+
                    "Was er aber noch viel lieber mag, ist es, sich auf seinen Reisen\n"+
                    "an den schwierigsten Stellen zu verstecken. \n"+
                    "Daher kommt es ihm sehr gelegen, dass du ihn jetzt auf seinen Reisen begleiten wirst. \n"+
                    "Kannst du ihn finden? \n\n" +

                    "Damit es für Dich nicht zu schwer wird, hier ein paar Tipps:\n\n"+
                    "Wenn du zwei Finger auf das Bild legst (nicht ganz so weit von einander entfernt) \n"+
                    "und dann die Finger zueinander oder voneinander weg bewegst kannst du in das Bild \n"+
                    "hinein oder heraus zoomen.\n"+
                    "Sobald du hinein gezoomt hast kannst du das Bild auch \n"+
                    "nach links und rechts bewegen um dich genauer umzuschauen.\n\n"+
                    "Hast du ihn gefunden, tippe auf ihn und er versteckt sich an einer anderen Stelle.\n"+
                    "Manche Verstecke sind etwas leichter, andere Verstecke etwas schwieriger.\n"+
                    "Nach 45 Sekunden bekommst du einen Hinweis, wo er sich gerade befindet. \n"+
                    "Solltest du ihn dann noch nicht gefunden haben, ist das gar kein Problem. \n"+
                    "Der Hinweis erscheint alle 15 Sekunden erneut. Solange bis du Honky Hund gefunden hast.\n\n" +
                    " Freu dich schon mal drauf! Honky Hund ist schon ganz aufgeregt.\n\n" +
                    "Falls du oder deine Eltern noch Fragen/Anmerkungen/Kritik haben, dann bitte doch deine Eltern eine Email an: \n" +
                    "contact@kidsgames.example zu schreiben! \n" +
                    "Wir werden so schnell wie möglich darauf antworten.\n\n";
    }
}
