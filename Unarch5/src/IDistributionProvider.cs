/*
 * Supplies a sequence of double values through first and next calls.
 */
namespace Unarch5
{
      public interface IDistributionProvider
       {
              double GetFirstDistributionValue();
              double GetNextDistributionValue();
       }
      }
