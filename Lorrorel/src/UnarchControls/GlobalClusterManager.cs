/*
 * Holds one shared SemanticNetwork, built with code page 1252 when the sole manager is first
 * requested, plus a Loaded flag that callers manage.
 */
namespace UnarchControls
{
    using Lorrorel;
    using System.Text;

    public class GlobalClusterManager
    {
      private static Encoding m_Encoding = Encoding.GetEncoding(1252);
      private GlobalClusterManager()
      {
        this.m_SemanticNetwork = new SemanticNetwork( m_Encoding );
      }
      public bool Loaded
      {
        get { return this.m_Loaded; }
        set { this.m_Loaded = value; }
      }

      /// <summary>
      /// The first call creates the instance, and later calls return that same object.
      /// </summary>
      public static GlobalClusterManager GetInstance()
      {
        if (GlobalClusterManager.instance == null)
        {
          GlobalClusterManager.instance = new GlobalClusterManager();
        }
        return GlobalClusterManager.instance;
      }

      public SemanticNetwork GetClusterManager()
      {
        return this.m_SemanticNetwork;
      }

      private static GlobalClusterManager instance;
      private SemanticNetwork m_SemanticNetwork;
      /// <summary>
      /// This stays false until a caller sets Loaded.
      /// </summary>
      private bool m_Loaded;
    }
}
