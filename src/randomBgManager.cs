/// <summary>
/// Ignores initialAntiOffset and always calls setMaterial with index 0.
/// </summary>
public class randomBgManager : backgroundProgressionManager {

    public override void updateBg(float initialAntiOffset)
    {
        setMaterial(0);
    }
}
