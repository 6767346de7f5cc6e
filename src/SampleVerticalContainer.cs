/// <summary>
/// A SampleContainer laid out as one column (or row); layout is left to the view.
/// </summary>
public class SampleVerticalContainer : SampleContainer
{
}
