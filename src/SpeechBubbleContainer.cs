/// <summary>
/// Holds the speech bubbles over the creatures in the scene; they fade as the marks do.
/// </summary>
public class SpeechBubbleContainer : CreatureMarkContainer
{
}
