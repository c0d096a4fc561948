// A stand-in for the diagram engine, which is not rebuilt: documents, pages, document types and the
// loader of the gallery's files.
using Aphalina.Drawing;

namespace Aphalina.Diagrams
{
    public abstract class DocumentType { }

    public class GeneralDocumentType : DocumentType { }

    public class Document
    {
        public DocumentType? DocumentType { get; set; }
        public List<Page> Pages { get; } = new();
    }

    public class Page
    {
        public string Name { get; set; } = "Page 1";
        public bool DynamicGrid { get; set; }
        public bool ShowGrid { get; set; }
        public bool SnapToGrid { get; set; }
        public double SnapAngle { get; set; }
        public PaperSize PaperSize { get; set; } = PaperSize.A4;
        /// <summary>Grid step in the default unit.</summary>
        public double GridSpacing { get; set; }
        public MeasureUnit DrawingMeasureUnit { get; set; } = MeasureUnit.DefaultUnit;
        public Margins Margins { get; set; }
        public bool CanGrow { get; set; }
        public bool IsInfinite { get; set; }
        public bool LayoutAutoUpdate { get; set; }
        public List<Element> Elements { get; } = new();
    }

    /// <summary>
    /// The engine's template and sample files are missing art: a file loads as a blank document
    /// whose one page is named after its url.
    /// </summary>
    public static class DocumentLoader
    {
        public static Document Load(string fileUrl) => new() { Pages = { new Page { Name = fileUrl } } };
    }
}

namespace Aphalina.Diagrams.FlowCharts
{
    public class FlowChartDocumentType : DocumentType { }
    public class NetworkDiagramDocumentType : DocumentType { }
    public class UmlDocumentType : DocumentType { }
    public class MockupChartDocumentType : DocumentType { }
    public class SiteMapDocumentType : DocumentType { }
    public class MindMapDocumentType : DocumentType { }
    public class OrganizationalChartDocumentType : DocumentType { }
    public class CircuitDocumentType : DocumentType { }
}

namespace Aphalina.Diagrams.FloorPlans
{
    public class FloorPlanDocumentType : DocumentType { }
}
