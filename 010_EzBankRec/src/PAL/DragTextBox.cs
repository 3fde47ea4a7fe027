/*********************************************************************
 * DragTextBox.cs
 * Extends the standard TextBox to permit dragging text from the TextBox
 * to some other control. At the present time, this control may
 * ONLY be used in the BankFormatter.
 * Implements a three clicks to drag => 2 clicks to select from the TextBox.
 ********************************************************************/

	using System.Reflection;
  using System.Windows.Forms;

using EvtaNex.Logging;

using EvtaNex.Common.Descriptor;

  namespace EzBankRec.PAL
  {

    public class DragTextBox:TextBox
    {

      const int WM_LBUTTONDOWN = 0x0201; 
      

      private string mDragText=string.Empty; //  Saved Selected Text
      private int mStartPos=-1;   //  Saved selected text start position.

      /// <summary>
      /// Resets to the no-drag state: empty text and start position -1.
      /// </summary>
      public void Clear()
      {
        EvtaNex.Logging.Logger.WriteLine(string.Format(@"{0}, {1}, {2}",EvtaNex.Common.Descriptor.Messages.LogStartMethod,System.Reflection.MethodInfo.GetCurrentMethod().Name,System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType));
        mDragText=string.Empty;
        mStartPos=-1;
        this.SelectionLength=0;
      }

      /// <summary>
      /// A double click puts the saved selection back, e.g. start 5 and text "12.50" gives
      /// SelectionStart 5, SelectionLength 5.
      /// </summary>
      protected override void OnMouseUp(MouseEventArgs e)
      {  //  Restores the saved selection if the user double clicks on the TextBox

        if(mDragText.Length>0 && 
          e.Button==MouseButtons.Left &&
          e.Clicks==2)
        {
          EvtaNex.Logging.Logger.WriteLine(string.Format(@"mdragText: {0}, startPos: {1}, text.startPos: {2} ", mDragText,mStartPos,this.SelectionStart));
          
          this.SelectionStart=mStartPos;
          this.SelectionLength=mDragText.Length;
        }

        base.OnMouseUp(e);
      }

      /// <summary>
      /// A single left click on a saved selection starts a copy drag. An empty saved text (after
      /// Clear or a click with nothing selected) never starts one.
      /// </summary>
      protected override void OnMouseDown(MouseEventArgs e)
      { //  Starts the dragging process on a single click
        //  of the left mouse button over selected text
        if(mDragText.Length>0 && 
          e.Button==MouseButtons.Left &&
          e.Clicks==1)
        {
           EvtaNex.Logging.Logger.WriteLine(string.Format(@"mdragText: {0}, startPos: {1}, text.startPos: {2} ", mDragText,mStartPos,this.SelectionStart));

          DraggedData dragData=new DraggedData();

          dragData.Data=mDragText;
          dragData.StartPos=mStartPos;
          // Length comes from mDragText, the selection saved before this click collapsed it,
          // so it always matches Data.Length.
          dragData.Length=mDragText.Length;

          this.DoDragDrop(dragData,DragDropEffects.Copy);
             
        }

        base.OnMouseDown(e);
      }

      /// <summary>
      /// WndProc sees WM_LBUTTONDOWN before the base TextBox handles it, so the selection saved
      /// here is the one that existed before this click collapses it. Doing this after base.WndProc
      /// would save an empty selection.
      /// </summary>
      protected override void WndProc(ref System.Windows.Forms.Message m)
      {
        //  The Windows Message Loop gets every message queued
        //  for the object
        if(m.Msg==WM_LBUTTONDOWN)
        {
          mDragText=this.SelectedText;
          mStartPos=this.SelectionStart;
        }

        base.WndProc (ref m);
      }


    }

    /// <summary>
    /// Payload handed to DoDragDrop; drop targets read text, start and length from it.
    /// </summary>
    public class DraggedData
    {
      public int StartPos{get;set;}

      public int Length{get;set;}

      public string Data{get;set;}

    }

  }
