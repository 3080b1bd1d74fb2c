namespace Torvivia.ClientExceptions
{
  /// <summary>
  /// The initial implementation, this became the base for all of the others
  /// This only logs the message, no popup message will occur to the user
  /// </summary>
  public sealed class LogMessage : TorviviaClientException
  {
    #region Constructors / Destructor

    /// <summary>
    /// General Message, this only has the inner exception message and manages to show
    /// popup messages to the user, this keeps the middle tier working for other non GUI Uses
    /// </summary>
    /// <param name="message">Client Error Message that has been translated from
    /// the system error message, this will parsed from the constructor to
    /// </param>
    public LogMessage(string message)
      : base(message, true)
    {
    }
    #endregion Constructors / Destructor
  }
}
