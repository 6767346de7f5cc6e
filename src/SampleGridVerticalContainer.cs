/// <summary>
/// A SampleContainer laid out as a grid scrolling vertically; layout is left to the view.
/// </summary>
public class SampleGridVerticalContainer : SampleContainer
{
}
