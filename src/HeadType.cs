public enum HeadType
{
    System = 0,
    Local = 1,
    Self = 2,
}
