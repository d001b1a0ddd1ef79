/// <summary>
/// Holds one item made of a kind, a text and an optional ProxyEntry. The static factories fix which
/// parts are set: Literal, Name and Symbol carry text and no entry, Call carries both, Node carries
/// an entry with empty text, and Default carries a fixed label. The setters can change any part
/// later, so these pairings hold only at creation.
/// </summary>
internal sealed class Token
{
    public Token(ItemKind kind, string text, ProxyEntry node)
    {
        this.kind = kind;
        this.text = text;
        this.node = node;
    }

    public ItemKind GetKind()
    {
        return this.kind;
    }

    public void SetKind(ItemKind value)
    {
        this.kind = value;
    }

    public string GetText()
    {
        return this.text;
    }

    public void SetText(string value)
    {
        this.text = value;
    }

    public ProxyEntry GetNode()
    {
        return this.node;
    }

    public void SetNode(ProxyEntry value)
    {
        this.node = value;
    }

    public static Token CreateLiteral(string q)
    {
        return new Token(ItemKind.Literal, q, null);
    }

    public static Token CreateName(string q)
    {
        return new Token(ItemKind.Name, q, null);
    }

    public static Token CreateCall(string q, ProxyEntry r)
    {
        return new Token(ItemKind.Call, q, r);
    }

    public static Token CreateDefault()
    {
        return new Token(ItemKind.Default, "&Copy Debug Logs", null);
    }

    public static Token CreateNode(ProxyEntry q)
    {
        return new Token(ItemKind.Node, string.Empty, q);
    }

    public static Token CreateSymbol(string q)
    {
        return new Token(ItemKind.Symbol, q, null);
    }

    private ItemKind kind;

    private string text;

    private ProxyEntry node;
}
