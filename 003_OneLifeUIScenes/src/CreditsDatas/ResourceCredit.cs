/*
 * Plain data record crediting an outside resource with its author, license and link.
 */
namespace OneLife.UIScenes.CreditsDatas;

public class ResourceCredit
{
    public string Name { get; set; }
    public string Author { get; set; }
    public string License { get; set; }
    public string Link { get; set; }
}
