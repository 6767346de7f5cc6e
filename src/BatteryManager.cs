using System.IO;

/// <summary>
/// The device's battery charge in percent, for the status bar. Read from the system's power-supply
/// battery where there is one; a device without a battery reads as full.
/// </summary>
public class BatteryManager
{
    static BatteryManager instance;

    public static BatteryManager Get
    {
        get
        {
            if (instance == null) instance = new BatteryManager();
            return instance;
        }
    }

    public int GetBattery()
    {
        const string dir = "/sys/class/power_supply";
        try
        {
            if (Directory.Exists(dir))
            {
                foreach (string supply in Directory.GetDirectories(dir, "BAT*"))
                {
                    int value;
                    if (int.TryParse(File.ReadAllText(Path.Combine(supply, "capacity")).Trim(), out value))
                    {
                        return value < 0 ? 0 : (value > 100 ? 100 : value);
                    }
                }
            }
        }
        catch (IOException)
        {
        }
        catch (System.UnauthorizedAccessException)
        {
        }
        return 100;
    }
}
