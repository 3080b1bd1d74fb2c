using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
  /// <summary>
  /// Exposes static methods that enable all common operations with the Clipboard object.
  /// Class also offers a thread safe implementation of the functionality the Clipboard provides.
  /// </summary>
  public static class ClipboardEx
  {
    /// <summary>
    /// Each clipboard call below is bounded by this many milliseconds, so a clipboard held by
    /// another process cannot block the caller indefinitely.
    /// </summary>
    private const int TIMEOUT = 5000;

    /// <summary>
    /// Probes run in this order and the first match wins. Text therefore takes precedence when
    /// several formats are present, and any probe that fails or times out simply moves on to the
    /// next.
    /// </summary>
    public static ClipboardItemType GetClipboardItemType(){
      try{
        if( ThreadingTools.StartTimeoutTaskSta( Clipboard.ContainsText, TIMEOUT ) )
          return ClipboardItemType.Text;
      }
      catch{ }

      try{
        if( ThreadingTools.StartTimeoutTaskSta( Clipboard.ContainsFileDropList, TIMEOUT ) )
          return ClipboardItemType.FileDropList;
      }
      catch{ }

      try{
        if( ThreadingTools.StartTimeoutTaskSta( Clipboard.ContainsImage, TIMEOUT ) )
          return ClipboardItemType.Image;
      }
      catch{ }

      try{
        if( ThreadingTools.StartTimeoutTaskSta( Clipboard.ContainsAudio, TIMEOUT ) )
          return ClipboardItemType.AudioStream;
      }
      catch{ }

      // Reached when every probe was false or threw. Callers then fall back to the whole data
      // object.
      return ClipboardItemType.Unknown;
    }


    #region Clipboard Get/Set Methods...

    /// <summary>
    /// Removes data from the clipboard.
    /// </summary>
    public static void Clear()
    {
      // Failures and timeouts are swallowed. A thread abort is the only exception rethrown, so the
      // calling thread can still be aborted.
      try{ ThreadingTools.StartTimeoutActionSta( Clipboard.Clear, TIMEOUT ); }
      catch( Exception ex ){
        if( ex is ThreadAbortException )
          throw;
      }
    }

    /// <summary>
    /// Retrieves the data that is currently on the system clipboard.
    /// </summary>
    [CanBeNull]public static IDataObject GetDataObject()
    {
      // Clipboard access needs an STA thread, so the call runs on one and this method works from
      // any caller thread.
      try{
        return ThreadingTools.StartTimeoutTaskSta( Clipboard.GetDataObject, TIMEOUT );
      }
      catch{
        // Null stands for both "nothing there" and "failed or timed out"; callers cannot tell the
        // two apart.
        return null;
      }
    }

    /// <summary>
    /// Retrieves text data from the Clipboard in the <see cref="System.String"/> format.
    /// The text is retrieved in the <see cref="DataFormats.UnicodeText"/> format.
    /// </summary>
    [CanBeNull]public static string GetText()
    {
      try{
        return ThreadingTools.StartTimeoutTaskSta( Clipboard.GetText, TIMEOUT );
      }
      catch{
        return null;
      }
    }

    /// <summary>
    /// Retrieves audio data from the Clipboard as a Stream.
    /// </summary>
    [CanBeNull]public static Stream GetAudioStream()
    {
      try{
        return ThreadingTools.StartTimeoutTaskSta( Clipboard.GetAudioStream, TIMEOUT );
      }
      catch{
        return null;
      }
    }

    /// <summary>
    /// Retrieves a collection of file paths from the Clipboard.
    /// </summary>
    [CanBeNull]public static StringCollection GetFileDropList()
    {
      try{
        return ThreadingTools.StartTimeoutTaskSta( Clipboard.GetFileDropList, TIMEOUT );
      }
      catch{
        return null;
      }
    }

    /// <summary>
    /// Retrieves an <see cref="System.Drawing.Image"/> from the clipboard.
    /// </summary>
    [CanBeNull]public static Image GetImage()
    {
      try{
        return ThreadingTools.StartTimeoutTaskSta( Clipboard.GetImage, TIMEOUT );
      }
      catch{
        return null;
      }
    }

    /// <summary>
    /// Sets the specified Object and 
    /// its corresponding data format into the Clipboard.
    /// </summary>
    private static void SetData([NotNull]object data, [NotNull]ParameterizedThreadStart func, bool async)
    {
      // Every public setter funnels through here. Async mode starts a fire-and-forget STA thread
      // and returns at once, with no timeout and no report of failure.
      try{
        if( async ){
          var thread = new Thread( func );
          // Clipboard writes require a single-threaded apartment, so the thread must be STA before
          // it starts.
          thread.SetApartmentState( ApartmentState.STA );
          thread.Start( data );
        }
        else
          ThreadingTools.StartTimeoutActionSta( func, data, TIMEOUT );
      }
      catch( Exception ex ){
        // Only a thread abort escapes; any other failure of the write is dropped silently.
        if( ex is ThreadAbortException )
          throw;
      }
    }

    /// <summary>
    /// Stores audio data, in WAV format, in the system Clipboard.
    /// </summary>
    /// <param name="audio">The audio data to store in the Clipboard.</param>
    public static void SetAudio([NotNull]Stream audio, bool async = false)
    {
      SetData( audio, SetAudioEx, async );
    }

    private static void SetAudioEx([NotNull]object audio)
    {
      try{ Clipboard.SetAudio( (Stream)audio ); }
      catch( Exception ex ){
        // An abort is reset here so that a timed-out worker thread ends quietly instead of
        // unwinding further.
        if( ex is ThreadAbortException )
          Thread.ResetAbort();
      }
    }

    /// <summary>
    /// Stores file paths in the Clipboard, 
    /// using the standard file drop list <see cref="Clipboard.SetData(string,object)">data format</see>.
    /// </summary>
    /// <param name="fileList">The file paths to store in the Clipboard.</param>
    public static void SetFileDropList([NotNull]StringCollection fileList, bool async = false)
    {
      SetData( fileList, SetFileDropListEx, async );
    }

    private static void SetFileDropListEx([NotNull]object fileList)
    {
      try{
        Clipboard.SetFileDropList( (StringCollection)fileList );
      }
      catch( Exception ex ){
        if( ex is ThreadAbortException )
          Thread.ResetAbort();
      }
    }

    /// <summary>
    /// Stores image data in the Clipboard.
    /// </summary>
    /// <param name="image">The image to store in the Clipboard.</param>
    public static void SetImage([NotNull]Image image, bool async = false)
    {
      SetData( image, SetImageEx, async );
    }

    private static void SetImageEx([NotNull]object image)
    {
      try{ Clipboard.SetImage( (Image)image ); }
      catch( Exception ex ){
        if( ex is ThreadAbortException )
          Thread.ResetAbort();
      }
    }

    /// <summary>
    /// Stores text data of the specified <see cref="System.String"/>
    /// in the Clipboard, using the <see cref="DataFormats.UnicodeText">Unicode
    ///  text format</see>.
    /// </summary>
    /// <param name="text">The text to store in the Clipboard.</param>
    public static void SetText([NotNull]string text, bool async = false)
    {
      SetData( text, SetTextEx, async );
    }

    private static void SetTextEx([NotNull]object text)
    {
      try{ Clipboard.SetText( (string)text ); }
      catch( Exception ex ){
        if( ex is ThreadAbortException )
          Thread.ResetAbort();
      }
    }

    /// <summary>
    /// Places data on the system Clipboard.
    /// <para>
    /// Calls <see cref="Clipboard.SetDataObject(object,bool,int,int)"/>
    /// with <i>copy</i> set to <see langword="true"/>, maximum number of
    /// retries at <i>10</i>, and delay between retries at <i>200</i> milliseconds.
    /// </para>
    /// </summary>
    /// <param name="dataObject">The data to <see cref="Clipboard.SetDataObject(object)">place</see> on the Clipboard.</param>
    public static void SetDataObject([NotNull]IDataObject dataObject, bool async = false)
    {
      SetData( dataObject, SetDataObject, async );
    }

    private static void SetDataObject([NotNull]object data)
    {
      // Setting copy to true keeps the data on the clipboard after this process exits. It retries
      // up to 10 times, 200 ms apart, while the clipboard is locked by another process.
      try{ Clipboard.SetDataObject( data, true, 10, 200 ); }
      catch( Exception ex ){
        if( ex is ThreadAbortException )
          Thread.ResetAbort();
      }
    }

    #endregion
  }
}
