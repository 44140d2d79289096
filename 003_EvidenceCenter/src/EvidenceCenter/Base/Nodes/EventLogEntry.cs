namespace EvidenceCenter.Base.Nodes
{
}
