/*
 * Plain data record pairing a credited role with the name credited for it.
 */
namespace OneLife.UIScenes.CreditsDatas;

public class CreditEntry
{
    public string Role { get; set; }
    public string Name { get; set; }
}
