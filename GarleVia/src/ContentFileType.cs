/*
 * Bit flags for the file forms of content; they combine with OR, e.g. PDF | MetadataXML = 34.
 */
using System;

namespace GarleVia {
    [Flags]
    public enum ContentFileType : int {
        None = 0,
        Original = 1,
        PDF = 2,
        PDFWithAnnotations = 4,
        MetadataCSV = 8,
        MetadataTxt = 16,
        MetadataXML = 32,
        TorviviaLink = 64
    }
}
