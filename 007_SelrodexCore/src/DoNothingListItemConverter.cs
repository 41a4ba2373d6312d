/*
 * An identity IListItemConverter: both directions return the item unchanged. A single shared
 * Default instance works because it holds no state.
 */
namespace Selrodex.Core
{
  public class DoNothingListItemConverter : IListItemConverter
  {
    public static readonly DoNothingListItemConverter Default = new DoNothingListItemConverter();

    public object Convert(object _masterListItem)
    {
      return _masterListItem;
    }

    public object ConvertBack(object _targetListItem)
    {
      return _targetListItem;
    }
  }
}
