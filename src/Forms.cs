/// <summary>
/// The two forms an attack can carry: SunRay hits use Sun, and melee swings use Moon.
/// </summary>
public enum Forms
{
    Sun = 0,
    Moon = 1
}
