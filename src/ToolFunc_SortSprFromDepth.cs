/// <summary>
/// Sprite-by-depth helpers. C_ui_shop_new names it (as CSprSelect) in a using line only; nothing in
/// the game calls into it, so it holds no members.
/// </summary>
public static class ToolFunc_SortSprFromDepth
{
}
