/*
 * Keeps the associative search window's position and its search options in the settings record
 * "FormSearchAssociative". Load reads two kinds of slot: integer slots for Left, Top, MaxDepth,
 * MaxSym and EvaluationMethod, and bool slots for FileYieldsAssociations and FullTextSearch. Save
 * writes every one of these fields back under the same slot names. This record stores no window
 * size, only the position.
 */
using System.Drawing;

using Lorrorel;

namespace Unarch5 {
public class FormSearchAssociativeSettingsClass: IBlospConfigurationFileClient {

    public Point Location                { get { return m_Location; } set { m_Location=value; }}

    private Point m_Location=new Point(100,100);

    /// <summary>
    /// These values start at depth 7 and 100000 symbols. They are separate from the
    /// FormSearchSymbol record, which starts at 3 and 10000.
    /// </summary>
    private int  m_MaxDepth=7;

    public int MaxDepth        { get { return m_MaxDepth; } set { m_MaxDepth=value; }}

    private int  m_MaxSym=100000;

    public int MaxSym        { get { return m_MaxSym; } set { m_MaxSym=value; }}

    /// <summary>
    /// The value is kept as a plain integer, and no range is checked here in either Load or Save.
    /// </summary>
    private int m_EvaluationMethod=2;

    public int EvaluationMethod {get { return m_EvaluationMethod; } set { m_EvaluationMethod=value; }}

    private bool m_FileYieldsAssociations=true;

    public bool FileYieldsAssociations {get { return m_FileYieldsAssociations; } set { m_FileYieldsAssociations=value; }}

    private bool m_FullTextSearch=true;

    public bool FullTextSearch {get { return m_FullTextSearch; } set { m_FullTextSearch=value; }}

    public void Load(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormSearchAssociative");

        // Writes to the Point field directly, since a change through the Location property would
        // only alter a copy.
        m_Location.X=setting.SlotAsInteger("Left",m_Location.X);
        m_Location.Y=setting.SlotAsInteger("Top",m_Location.Y);

        m_MaxDepth=setting.SlotAsInteger("MaxDepth",m_MaxDepth);

        m_MaxSym=setting.SlotAsInteger("MaxSym",m_MaxSym);

        m_EvaluationMethod=setting.SlotAsInteger("EvaluationMethod",m_EvaluationMethod);

        // The bool slots are read with SlotAsBool, and each is given its current field value, as
        // the integer slots are.
        m_FileYieldsAssociations=setting.SlotAsBool("FileYieldsAssociations",m_FileYieldsAssociations);

        m_FullTextSearch=setting.SlotAsBool("FullTextSearch",m_FullTextSearch);

    }

    public void Save(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormSearchAssociative");

        setting.SetSlotValue("Left",m_Location.X);
        setting.SetSlotValue("Top",m_Location.Y);

        setting.SetSlotValue("MaxDepth",m_MaxDepth);

        setting.SetSlotValue("MaxSym",m_MaxSym);

        setting.SetSlotValue("EvaluationMethod",m_EvaluationMethod);

        // A bool is passed here, where the slots above pass integers, so it goes to the
        // SetSlotValue overload that takes a bool.
        setting.SetSlotValue("FileYieldsAssociations",m_FileYieldsAssociations);

        setting.SetSlotValue("FullTextSearch",m_FullTextSearch);

    }
}

}
