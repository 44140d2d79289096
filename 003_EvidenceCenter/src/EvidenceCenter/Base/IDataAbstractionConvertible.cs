/*
 * Converts an IDataAbstraction into a value of type T.
 */
using System;

namespace EvidenceCenter.Base
{
    public interface IDataAbstractionConvertible<T>
    {
        T Convert(IDataAbstraction dataAbstraction);
    }
}
