/*
 * Shares one RowEventsContainer instance, built once by the static constructor; the private
 * constructor prevents any other.
 */
namespace LanbeVo
{
  public sealed class EmptyRowEventsContainer : RowEventsContainer
  {
    public static readonly RowEventsContainer Instance;
    
    static EmptyRowEventsContainer()
    {
      Instance = new EmptyRowEventsContainer();
    }

    private EmptyRowEventsContainer()
    {

    }
  }
}
