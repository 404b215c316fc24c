/// <summary>
/// Static state shared across components: the running score and several global flags.
/// </summary>
public static class Sta
{
    public static float score;
    public static bool isXS;
    public static bool isAudio;
    public static bool isSkill = false;
    public static bool isJR;
}
