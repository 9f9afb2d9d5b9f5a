/*
 * Document pane of the lexer editor: the Scintilla preview of a sample text, set up as a job's
 * editor is (line numbers, the underline marker 5, caret line, default style); it stays open.
 */
namespace BeldeNiaApp
{
	public class LexerEdit : JobEdit
	{
		public LexerEdit() : base(string.Empty)
		{
			CloseButton = false;
			CloseButtonVisible = false;
		}
	}
}
