public enum HeadType
{
    System = 0,
    // The preset heads that WindowChangeHead lists under this name are the system heads.
    Local = System,
    Self = 2,
}
