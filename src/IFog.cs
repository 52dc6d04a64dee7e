/// <summary>
/// Lets Editor switch any fog type's effect and collider on or off.
/// </summary>
public interface IFog
{
    void EnableFog();
    void DisableFog();
}
