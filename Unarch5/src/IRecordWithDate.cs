/*
 * Exposes a record's date through one method returning a DateTime.
 */
using System;

namespace Unarch5
{
    public interface IRecordWithDate
    {
        DateTime Date();
    }
}
