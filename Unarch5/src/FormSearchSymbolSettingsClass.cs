/*
 * Keeps the symbol search window's size, position and search options in the settings record
 * "FormSearchSymbol". Load reads the integer slots Width, Height, Left, Top, MaxDepth, MaxSym and
 * EvaluationMethod, and the bool slots DisplayValue, NeighbourCount and GroupChange. Save writes
 * every field back under the same names and in the same order.
 */
using System.Drawing;

using Lorrorel;

namespace Unarch5 {
public class FormSearchSymbolSettingsClass: IBlospConfigurationFileClient {

    public Size  Size                    { get { return m_Size; } set { m_Size=value; }}
    public Point Location                { get { return m_Location; } set { m_Location=value; }}

    private Size m_Size=new Size(800,500);
    private Point m_Location=new Point(100,100);

    /// <summary>
    /// These values start at depth 3 and 10000 symbols. The associative search record keeps its own
    /// values of 7 and 100000.
    /// </summary>
    private int  m_MaxDepth=3;

    public int MaxDepth        { get { return m_MaxDepth; } set { m_MaxDepth=value; }}

    private int  m_MaxSym=10000;

    public int MaxSym        { get { return m_MaxSym; } set { m_MaxSym=value; }}

    /// <summary>
    /// All three display flags start off, so they stay false until a stored bool or a setter turns
    /// them on.
    /// </summary>
    private bool m_DisplayValue=false;

    public bool DisplayValue        { get { return m_DisplayValue; } set { m_DisplayValue=value; }}

    private bool m_NeighbourCount=false;

    public  bool NeighbourCount        { get { return m_NeighbourCount; } set { m_NeighbourCount=value; }}

    private bool m_GroupChange=false;

    public bool GroupChange        {get { return m_GroupChange; } set { m_GroupChange=value; }}

    /// <summary>
    /// This value is a plain integer that starts at 2, and no range is checked on load or save.
    /// </summary>
    private int m_EvaluationMethod=2;

    public int EvaluationMethod {get { return m_EvaluationMethod; } set { m_EvaluationMethod=value; }}

    public void Load(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormSearchSymbol");

        // Writes to the Size field's members in place, because a struct property returns only a
        // copy.
        m_Size.Width=setting.SlotAsInteger("Width",m_Size.Width);
        m_Size.Height=setting.SlotAsInteger("Height",m_Size.Height);

        m_Location.X=setting.SlotAsInteger("Left",m_Location.X);
        m_Location.Y=setting.SlotAsInteger("Top",m_Location.Y);

        m_MaxDepth=setting.SlotAsInteger("MaxDepth",m_MaxDepth);

        m_MaxSym=setting.SlotAsInteger("MaxSym",m_MaxSym);

        // The bool options are read with SlotAsBool, and each call is given its current field
        // value.
        m_DisplayValue=setting.SlotAsBool("DisplayValue",m_DisplayValue);

        m_NeighbourCount=setting.SlotAsBool("NeighbourCount",m_NeighbourCount);

        m_GroupChange=setting.SlotAsBool("GroupChange",m_GroupChange);

        m_EvaluationMethod=setting.SlotAsInteger("EvaluationMethod",m_EvaluationMethod);

    }

    public void Save(BlospDatabase db) {

        // Save must use the same record name and slot names as Load, or the values it writes will
        // not be read back.
        BlospExpression setting=db.FindOrCreate("FormSearchSymbol");

        setting.SetSlotValue("Width",m_Size.Width);
        setting.SetSlotValue("Height",m_Size.Height);

        setting.SetSlotValue("Left",m_Location.X);
        setting.SetSlotValue("Top",m_Location.Y);

        setting.SetSlotValue("MaxDepth",m_MaxDepth);

        setting.SetSlotValue("MaxSym",m_MaxSym);

        setting.SetSlotValue("DisplayValue",m_DisplayValue);

        setting.SetSlotValue("NeighbourCount",m_NeighbourCount);

        setting.SetSlotValue("GroupChange",m_GroupChange);

        setting.SetSlotValue("EvaluationMethod",m_EvaluationMethod);

    }
}

}
