// (parts helper: in progress)
public class UIActivityPointBox
{
}
