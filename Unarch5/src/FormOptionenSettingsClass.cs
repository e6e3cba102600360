/*
 * Keeps the options window's size and position and moves them to and from the settings record
 * "FormOptionen". Load fills the fields from the integer slots Width, Height, Left and Top, and
 * Save stores them again under the same names.
 */
using System.Drawing;

using Lorrorel;

namespace Unarch5 {
public class FormOptionenSettingsClass: IBlospConfigurationFileClient {

    public Size  Size                    { get { return m_Size; } set { m_Size=value; }}
    public Point Location                { get { return m_Location; } set { m_Location=value; }}

    /// <summary>
    /// This window starts at 641 by 548, unlike the 800 by 500 used for the other form settings.
    /// </summary>
    private Size m_Size=new Size(641,548);
    private Point m_Location=new Point(100,100);

    public void Load(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormOptionen");

        // Sets the members of the Size and Point fields directly, which the struct properties
        // above could not do.
        m_Size.Width=setting.SlotAsInteger("Width",m_Size.Width);
        m_Size.Height=setting.SlotAsInteger("Height",m_Size.Height);

        m_Location.X=setting.SlotAsInteger("Left",m_Location.X);
        m_Location.Y=setting.SlotAsInteger("Top",m_Location.Y);

    }

    public void Save(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormOptionen");

        setting.SetSlotValue("Width",m_Size.Width);
        setting.SetSlotValue("Height",m_Size.Height);

        setting.SetSlotValue("Left",m_Location.X);
        setting.SetSlotValue("Top",m_Location.Y);

    }
}

}
