using System;
using System.Windows.Forms;
using System.Drawing;

namespace Oel
{
  /// <summary>
  /// The editor class. This is an inherited std windows richtextbox.
  /// The inheritance is necessary to supress the repainting of the richtextbox.
  /// </summary>
  public class Edit : RichTextBox
  {
    #region Private Variables

    //Semaphors between text changes and full processing. Suppress repainting while coloring
    private static bool m_bPaint = true;
    /// <summary>
    /// Static, so the flags are shared by every Edit instance. Colouring in one editor also blocks
    /// repainting and line processing in the others.
    /// </summary>
    private static bool m_ProcressAllLines = false;
    // The Compiler class for syntax color
    private Compiler compiler = new Compiler();
    private bool syntaxColor = true;
    #endregion

    public bool SyntaxColor
    {
      get { return syntaxColor; }
      set { syntaxColor = value; }
    }
    
    /// <summary>
    /// Constructor. Adds a event for TextChanged
    /// </summary>
    public Edit()
    {
      //Add an event for the TextBOX change
      this.TextChanged += new EventHandler(TextIsChanged);
    }

    /// <summary>
    /// A simple Getter/Setter for the source code
    /// </summary>
    public string[] OelSourceText
    {
      set
      {
        // Mono's TextBoxBase.Lines throws on null where .NET clears the text
        Lines = value ?? new string[0];
      }
      get
      {
        return Lines;
      }
    }

    /// <summary>
    /// This overloaded Method is necessary that the Repainting is supressed
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      //Supress the repainting if nessesary
      if (m.Msg == 0xF)
      {
        // Message 0xF is WM_PAINT. While m_bPaint is false the paint is swallowed with a zero
        // result, so the control is not redrawn while the selection jumps around during colouring.
        if (m_bPaint)
          base.WndProc(ref m);
        else
          m.Result = IntPtr.Zero;
      }
      else
        base.WndProc(ref m);
    }

    /// <summary>
    /// This method is called when the Text is changed
    /// </summary>
    protected void TextIsChanged(System.Object sender, EventArgs e)
    {
      //Processes the text only when not processing all lines
      if ((!m_ProcressAllLines) && (this.Lines.GetLength(0) > 0))
      {
        // Every colour change in ProcessLine moves the selection. Painting stays off until the
        // caret is put back, so the user never sees the selection moving.
        m_bPaint = false;
        //Process the actual line where the cursor is located
        string text = this.Text;
        int selStart = this.SelectionStart;
        int lineStart = (selStart > 0) ? text.LastIndexOf('\n', selStart - 1) + 1 : 0;
        int lineEnd = text.IndexOf('\n', lineStart);
        if (lineEnd < 0)
          lineEnd = text.Length;
        // The start index and the text both come from the logical source line holding the caret.
        ProcessLine(text.Substring(lineStart, lineEnd - lineStart), lineStart);
        m_bPaint = true;
      }
    }

    /// <summary>
    /// Processes a single line
    /// </summary>
    private void ProcessLine(string line, int lineStart)
    {
      try
      {
        if (syntaxColor)
        {
          //Analyze the line
          LineResult result = new LineResult();
          compiler.AnalyzeLine(line, ref result, false);
          //Now process all results and change the text color
          int selStart = this.SelectionStart;
          for (int i = 0; i < result.result.Count; i++)
          {
            OEL_ID id = result.result[i].id;
            if (compiler.m_Syntax.syntaxList.ContainsKey(id))
            {
              OEL_Type type = compiler.m_Syntax.syntaxList[id].type;
              Color newColor = compiler.m_Syntax.GetColor(type);
              // Token positions are relative to the line. Adding lineStart turns them into indexes
              // into the whole text.
              SelectionStart = lineStart + result.result[i].start;
              SelectionLength = result.result[i].length;
              SelectionColor = newColor;
            }
          }
          SelectionStart = selStart;
          SelectionLength = 0;
          // Resetting the colour at the caret keeps new typing from taking the colour of the last
          // token.
          SelectionColor = Color.Black; //Otherwise entered text takes the color of the preceeding text
        }
      }
      catch
      {
        // Do nothing
      }
    }

    /// <summary>
    /// Processes all lines. This is used to colorize the text when
    /// loaded for example
    /// </summary>
    public void ProcessAllLines()
    {
      try
      {
        m_bPaint = false;
        // Setting this flag first stops TextIsChanged from recolouring single lines while the
        // whole text is processed.
        m_ProcressAllLines = true;
        //ClearListTemplate must be called here!
        int c = 0;
        compiler.m_Syntax.ClearListTemplate();
        foreach (string str in Lines)
        {
          //Process line nach line
          ProcessLine(str, c);
          // The +1 counts the line break. RichTextBox stores breaks as a single '\n', so for the
          // lines "ab" and "c" the second line starts at index 3.
          c += str.Length + 1;
        }
      }
      catch
      {
        //Do nothing
      }
      finally
      {
        // Runs in finally, so painting and per-line colouring are switched back on even if
        // processing throws.
        m_bPaint = true;
        m_ProcressAllLines = false;
      }
    }

    public bool Compile(OelData parOelData, ref string eventLst, ref string output, ref string dump, OEL_Mode parMode, int parMaxVolatileVariableCount, int parPersitentVariableCount, int parEventListCount, int parMaxStepCount)
    {
      compiler.Mode = parMode;
      compiler.MaxVolatileVariableCount = parMaxVolatileVariableCount;
      compiler.MaxPersitentVariableCount = parPersitentVariableCount;
      compiler.MaxEventListCount = parEventListCount;
      compiler.MaxStepCount = parMaxStepCount;

      // The limits are stored on the shared compiler and stay set after this call returns.
      return compiler.Compile(this.Lines, parOelData, ref eventLst, ref output, ref dump);
    }

  }
}
