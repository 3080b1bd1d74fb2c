/*
 * Stores a document number times 10000 as a long; 12 gives 120000.
 */
namespace GarleVia
{
    public class TorviviaDocumentNo
    {
        public readonly long Value;

        public TorviviaDocumentNo(int docNo)
        {
            Value = docNo*10000L;
        }
    }
}
