/*
 * Keeps only the unknown-keywords window's position, stored in the Left and Top slots of the
 * settings record "FormUnknownKeywords". Load and Save use the same slots, and no size is kept.
 */
using System.Drawing;

using Lorrorel;

namespace Unarch5 {
public class FormUnknownKeywordsSettingsClass: IBlospConfigurationFileClient {

    public Point Location                { get { return m_Location; } set { m_Location=value; }}

    private Point m_Location=new Point(100,100);

    public void Load(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormUnknownKeywords");

        // Writes X and Y on the Point field itself, because changing them through the property
        // would not compile.
        m_Location.X=setting.SlotAsInteger("Left",m_Location.X);
        m_Location.Y=setting.SlotAsInteger("Top",m_Location.Y);

    }

    public void Save(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormUnknownKeywords");

        setting.SetSlotValue("Left",m_Location.X);
        setting.SetSlotValue("Top",m_Location.Y);

    }
}

}
