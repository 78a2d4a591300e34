/*
 * Int-backed enum of PDF object kinds, with UnKnown as the zero default.
 */
namespace lib.util.pdf
{
    enum PdfObjectTypes : int
    {
        UnKnown = 0,
        Stream = 1,
        Page = 2,
        Pages = 3,
        Root = 4,
        Trailer = 5,
        XRef = 6,
        ObjStm = 7,
        Other = 8
    }
}
