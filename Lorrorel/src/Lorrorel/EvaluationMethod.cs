namespace Lorrorel
{
    /// <summary>
    /// Enumeration of available evaluation methods
    /// </summary>
    public enum EvaluationMethod { Sum, SquareSum, Lorrorel, EdgeSum, CloudMatching, RandomWalk };
}
