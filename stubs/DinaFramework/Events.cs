// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
using System;

namespace DinaFramework.Events;

public class ButtonEventArgs : EventArgs;
