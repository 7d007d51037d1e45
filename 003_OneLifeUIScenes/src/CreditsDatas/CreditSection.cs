/*
 * Titled group of credit entries, whose list starts empty rather than null.
 */
using System.Collections.Generic;

namespace OneLife.UIScenes.CreditsDatas;

public class CreditSection
{
    public string SectionTitle { get; set; }
    public List<CreditEntry> Entries { get; set; } = new List<CreditEntry>();
}
