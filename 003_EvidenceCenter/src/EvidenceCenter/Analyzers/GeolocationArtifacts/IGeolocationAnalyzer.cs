/*
 * Declares a geolocation analyzer that reports which key abstraction type its data uses.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.Analyzers.GeolocationArtifacts
{
    public interface IGeolocationAnalyzer: IAnalyzer, IObservableProgress, Fennetor.Core.IAnalyzer
    {
        KeyAbstractionType GeolocationDataType { get; }
    }
}
