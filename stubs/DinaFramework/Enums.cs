// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
namespace DinaFramework.Enums;

// The value divided by 2 is where the text sits in its box: 0 at the start, 0.5 in the middle, 1 at the end.
public enum HorizontalAlignment { Left, Center, Right }
public enum VerticalAlignment { Top, Center, Bottom, Middle = Center }
