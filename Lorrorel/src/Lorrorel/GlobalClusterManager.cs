/*
 * Keeps one lazily created GlobalClusterManager whose SemanticNetwork uses code page 1252.
 * GetInstance creates it on first call without locking, and Loaded is only a flag that callers set
 * and read.
 */
using System.Text;

namespace Lorrorel
{
  public class GlobalClusterManager
  {
    static private GlobalClusterManager instance;
    static private Encoding m_Encoding = Encoding.GetEncoding(1252);
    public SemanticNetwork SemanticNetwork;

    private bool m_Loaded = false;
    public bool Loaded
    {
      get { return m_Loaded; }
      set { m_Loaded = value; }
    }

    private GlobalClusterManager()
    {
      SemanticNetwork = new SemanticNetwork(m_Encoding);
    }
    public static GlobalClusterManager GetInstance()
    {
      if (instance == null) instance = new GlobalClusterManager();
      return instance;
    }
  }
}
