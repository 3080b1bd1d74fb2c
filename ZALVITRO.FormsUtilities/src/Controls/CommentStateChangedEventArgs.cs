/*
 * Carries one bool event value, exposed as CommentIsShown, which tells whether a comment is shown.
 */
using ZALVITRO.Utilities;

namespace ZALVITRO.FormsUtilities.Controls
{
  public sealed class CommentStateChangedEventArgs : ValueEventArgs<bool>
  {
    internal CommentStateChangedEventArgs(bool value) : base(value){}

    public bool CommentIsShown{ get{ return Value; } }
  }
}
