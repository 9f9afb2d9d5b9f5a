/*
 * Dockable pane with the property grid of the selected lexer entry or link; the tool editor's
 * properties pane, which stays open.
 */
namespace BeldeNiaApp
{
	public class LexerProperties : ToolProperties
	{
	}
}
