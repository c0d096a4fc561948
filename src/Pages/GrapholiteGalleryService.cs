/*
 * Builds the catalogue of starting documents for the gallery: one group for a blank document, one
 * of templates and one of samples, each a list of items with a title, preview key, layout size and
 * colour. The blank item holds a delegate that builds a Document in code, while template and
 * sample items name a file by key. The private factory methods each build a one-page Document with
 * a specific document type and page settings. They share small helpers for paper size, drawing
 * unit, margins and grid step, so changing a helper changes every factory that calls it.
 */
using System.Collections.Generic;
using Aphalina;
using Aphalina.Diagrams;
using Aphalina.Drawing;
using Aphalina.Drawing.UI;

namespace BlazorAppWasm2.Pages
{
    /// <summary>
    /// Supplies the gallery through IGalleryService and keeps no fields, so every call works only
    /// from literals and the private helpers below.
    /// </summary>
    public class GrapholiteGalleryService : IGalleryService
    {
        /// <summary>
        /// Builds a fresh list on every call, so callers can change the returned groups without
        /// affecting later calls. Groups and items appear in the order written here.
        /// </summary>
        public List<GalleryGroup> GetGroups()
        {
            // The nested Items blocks are collection initializers, which call Add on the
            // collection the group already holds, so GalleryGroup must create its Items collection
            // itself or these initializers throw at run time.
            return new List<GalleryGroup>
            {
                new()
                {
                    // Every title goes through GetTitle, which returns its argument unchanged, so
                    // the title shown is the key text itself, for example "CreateBlank".
                    Title = GetTitle("CreateBlank"),
                    Items =
                    {
                        new CodeGalleryItem<Document>
                        {
                            // CreateDocument stores the CreateFlowChart method as a delegate
                            // without calling it here; each later call builds a new, separate
                            // Document. Rows = 3 and Columns = 3 give this item the largest size
                            // among the templates and the blank item.
                            Title = GetTitle("FlowChart"),
                            PreviewUrl = "NewFlowChart",
                            CreateDocument = CreateFlowChart,
                            Rows = 3,
                            Columns = 3,
                            Color = "#FF5500"
                        }
                    }
                },
                new()
                {
                    Title = GetTitle("Templates"),
                    Items =
                    {
                        new FileGalleryItem
                        {
                            // In every template item PreviewUrl and FileUrl hold the same key, so
                            // the preview and the loaded file come from one resource name. Each
                            // template sets its own Rows, Columns and colour.
                            Title = GetTitle("FlowChartSketch"),
                            PreviewUrl = "TemplateFlowChartSketch",
                            FileUrl = "TemplateFlowChartSketch",
                            Rows = 2,
                            Columns = 3,
                            Color = "#bf0000"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("Swimlanes"),
                            PreviewUrl = "TemplateSwimlanes",
                            FileUrl = "TemplateSwimlanes",
                            Rows = 1,
                            Columns = 2,
                            Color = "#ff86fc"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("Cycle"),
                            PreviewUrl = "TemplateCycle",
                            FileUrl = "TemplateCycle",
                            Rows = 1,
                            Columns = 1,
                            Color = "#ff8686"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("BasicFlowChart"),
                            PreviewUrl = "TemplateFlowChart",
                            FileUrl = "TemplateFlowChart",
                            Rows = 2, Columns = 2,
                            Color = "#b286ff"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("FaultTree"),
                            PreviewUrl = "TemplateFaultTree",
                            FileUrl = "TemplateFaultTree",
                            Rows = 1,
                            Columns = 2,
                            Color = "#86c3ff"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("RoomFloorPlan"),
                            PreviewUrl = "TemplateRoom",
                            FileUrl = "TemplateRoom",
                            Rows = 1,
                            Columns = 2,
                            Color = "#3eddb0"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("DialogMockup"),
                            PreviewUrl = "TemplateMockUp",
                            FileUrl = "TemplateMockUp",
                            Rows = 1, Columns = 2,
                            Color = "#aee44b"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("VennChart"),
                            PreviewUrl = "TemplateVenn",
                            FileUrl = "TemplateVenn",
                            Rows = 1,
                            Columns = 1,
                            Color = "#efc36b"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("VennChart4"),
                            PreviewUrl = "TemplateVenn4",
                            FileUrl = "TemplateVenn4",
                            Rows = 1, Columns = 1, Color = "#ff8f86"
                        }
                    }
                },
                new()
                {
                    Title = GetTitle("Samples"),
                    Items =
                    {
                        new FileGalleryItem
                        {
                            // Every sample uses the colour "#808080". The three "Circuit" items
                            // leave Rows and Columns unset and so keep whatever defaults
                            // FileGalleryItem has. Titles repeat: "Circuit" appears three times
                            // and "Cycle" appears in both groups, so a title does not identify an
                            // item uniquely. The "Svg" and "User doc" items all use "NewFlowChart"
                            // as PreviewUrl, so they show the same preview while each loads a
                            // different file.
                            Title = GetTitle("MindMapSample"),
                            PreviewUrl = "SampleMindMap",
                            FileUrl = "SampleMindMap",
                            Rows = 3,
                            Columns = 4,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("OrderProcessing"),
                            PreviewUrl = "SampleOrderProcessing",
                            FileUrl = "SampleOrderProcessing",
                            Rows = 2,
                            Columns = 4,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("LivingRoom"),
                            PreviewUrl = "SampleLivingRoom",
                            FileUrl = "SampleLivingRoom",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("OfficePlan"),
                            PreviewUrl = "SampleOfficePlan",
                            FileUrl = "SampleOfficePlan",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("Circuit"),
                            PreviewUrl = "SampleCircuit1",
                            FileUrl = "SampleCircuit1",
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("Circuit"), PreviewUrl = "SampleCircuit2",
                            FileUrl = "SampleCircuit2",
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("Circuit"), PreviewUrl = "SampleCircuit3",
                            FileUrl = "SampleCircuit3",
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("Bpmn"), PreviewUrl = "SampleBpmn",
                            FileUrl = "SampleBpmn",
                            Rows = 2,
                            Columns = 4,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("WaterCycle"),
                            PreviewUrl = "SampleWaterCycle",
                            FileUrl = "SampleWaterCycle",
                            Rows = 1, Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("Graph"), PreviewUrl = "SampleGraph",
                            FileUrl = "SampleGraph",
                            Rows = 1, Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("SDL"), PreviewUrl = "SampleSDL",
                            FileUrl = "SampleSDL",
                            Rows = 2,
                            Columns = 3,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("ShopCycle"),
                            PreviewUrl = "SampleShopCycle",
                            FileUrl = "SampleShopCycle",
                            Rows = 1, Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("Cycle"), PreviewUrl = "SampleCycle",
                            FileUrl = "SampleCycle",
                            Rows = 1,
                            Columns = 1,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("SketchMindMap"),
                            PreviewUrl = "SampleMindMapSketch",
                            FileUrl = "SampleMindMapSketch",
                            Rows = 2,
                            Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("MindMapElements"),
                            PreviewUrl = "SampleMindMap2",
                            FileUrl = "SampleMindMap2",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        },

                        new FileGalleryItem
                        {
                            Title = GetTitle("Svg"),
                            PreviewUrl = "NewFlowChart",
                            FileUrl = "Svg",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        },

                        new FileGalleryItem
                        {
                            Title = GetTitle("User doc 1"), PreviewUrl = "NewFlowChart",
                            FileUrl = "Support1",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("User doc 2"), PreviewUrl = "NewFlowChart",
                            FileUrl = "Support2",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("User doc 3"), PreviewUrl = "NewFlowChart",
                            FileUrl = "Support3",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("User doc 4"), PreviewUrl = "NewFlowChart",
                            FileUrl = "Support4",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        },
                        new FileGalleryItem
                        {
                            Title = GetTitle("User doc 5"), PreviewUrl = "NewFlowChart",
                            FileUrl = "Support5",
                            Rows = 1,
                            Columns = 2,
                            Color = "#808080"
                        }
                    }
                }
            };
        }


        /// <summary>
        /// Passes the identifier through unchanged, including keys with spaces such as "User doc
        /// 1", so every Title is the raw key.
        /// </summary>
        string GetTitle(string ident)
        {
            // No lookup or translation takes place; the value comes back exactly as passed.
            return ident;
        }

        /// <summary>
        /// Decides which branch GetGridStep takes. It always returns true, so the millimetre step
        /// is the one in use.
        /// </summary>
        bool IsMetric()
        {
            // With this constant result the inch branch in GetGridStep is never reached.
            return true;
        }

        /// <summary>
        /// Sets the DrawingMeasureUnit of every factory page, including the circuit page.
        /// </summary>
        MeasureUnit GetUnits()
        {
            // Centimetres are the unit in which the page measures drawings.
            return MeasureUnit.Centimeter;
        }

        /// <summary>
        /// All four margins take the single value 0.2. The circuit page does not call this helper
        /// and keeps the Page default margins.
        /// </summary>
        Margins GetMargins()
        {
            // Builds a new Margins object on each call, so pages never share one margins instance.
            return new Margins(0.2);
        }

        /// <summary>
        /// Gives every page built by the factories the same paper size.
        /// </summary>
        Aphalina.Drawing.PaperSize GetPaperSize()
        {
            // A4 for every page, whatever unit IsMetric selects.
            return Aphalina.Drawing.PaperSize.A4;
        }

        /// <summary>
        /// Returns the grid spacing in MeasureUnit.DefaultUnit, so the result fits GridSpacing
        /// whatever the default unit is. The metric step is 5 mm and the imperial step 0.25 in,
        /// which is 6.35 mm.
        /// </summary>
        double GetGridStep()
        {
            // The imperial step uses a quarter inch instead of converting 5 mm, so each unit
            // system keeps a round grid.
            if (!IsMetric())
            {
                // Converts 0.25 from inches into the default unit.
                return MeasureUnit.Inch.ConvertTo(MeasureUnit.DefaultUnit, 0.25);
            }

            // Converts 5 from millimetres into the default unit; with the present IsMetric this is
            // always the result.
            return MeasureUnit.Millimeter.ConvertTo(MeasureUnit.DefaultUnit, 5);
        }

        /// <summary>
        /// The factory that the blank gallery item calls through its delegate. It builds a
        /// flow-chart document with one page set up for drawing on a grid.
        /// </summary>
        Document CreateFlowChart()
        {
            // Document, its type and its single page are all created in one initializer, so the
            // page is already in Pages when the document is returned.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.FlowChartDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // Shows the grid, snaps to it and snaps rotation in steps of 5. CanGrow
                        // lets the page grow, and LayoutAutoUpdate is off so shapes stay where the
                        // user puts them.
                        DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5,
                        PaperSize = GetPaperSize(),
                        GridSpacing = GetGridStep(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        LayoutAutoUpdate = false
                    }
                }
            };
        }

        /// <summary>
        /// Builds the same flow-chart page as CreateFlowChart but names it "Test" and puts one
        /// picture block on it.
        /// </summary>
        Document CreateTest()
        {
            // The document is kept in a local variable so that the block can be added once the
            // initializer has finished.
            var document = new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.FlowChartDocumentType(),
                Pages =
                {
                    new Page()
                    {
                        // The page name "Test" is the only property that is not copied from the
                        // other flow-chart pages.
                        Name = "Test",
                        DynamicGrid = true,
                        ShowGrid = true,
                        SnapToGrid = true,
                        SnapAngle = 5,
                        PaperSize = GetPaperSize(),
                        GridSpacing = GetGridStep(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        LayoutAutoUpdate = false
                    }
                }
            };

            // The block sits at the origin with size 200 by 200; these numbers are given as
            // Vector2D values with no unit conversion.
            var block = new PictureBlock
            {
                Location = new Vector2D(0, 0),
                Size = new Vector2D(200, 200)
            };

            // Pages[0] is the page added by the initializer above; this step must come after the
            // document is built, since the initializer cannot refer to that page.
            document.Pages[0].Elements.Add(block);

            // Returns the document with one page holding the one block.
            return document;
        }

        /// <summary>
        /// Builds a network-diagram document; its page settings match CreateFlowChart, and only the
        /// document type differs.
        /// </summary>
        Document CreateNetwork()
        {
            // Uses NetworkDiagramDocumentType from the FlowCharts namespace.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.NetworkDiagramDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // Grid on, snapping on and a rotation snap of 5, the same as the
                        // flow-chart page.
                        DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5,
                        PaperSize = GetPaperSize(),
                        GridSpacing = GetGridStep(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        LayoutAutoUpdate = false
                    }
                }
            };
        }

        /// <summary>
        /// Builds a floor-plan document whose page differs from the flow-chart page only in its
        /// finer rotation snap.
        /// </summary>
        Document CreateFloorPlan()
        {
            // Uses FloorPlanDocumentType from the FloorPlans namespace instead of the FlowCharts
            // one.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FloorPlans.FloorPlanDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // SnapAngle 1 permits rotation in 1-step increments, against 5 on most
                        // other pages.
                        DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 1,
                        PaperSize = GetPaperSize(),
                        GridSpacing = GetGridStep(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        LayoutAutoUpdate = false
                    }
                }
            };
        }

        /// <summary>
        /// Builds a UML document with the standard grid page used by the flow-chart factory.
        /// </summary>
        Document CreateUml()
        {
            // Uses UmlDocumentType from the FlowCharts namespace.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.UmlDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // Same grid, snap and growth settings as the flow-chart page.
                        DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5,
                        PaperSize = GetPaperSize(),
                        GridSpacing = GetGridStep(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        LayoutAutoUpdate = false
                    }
                }
            };
        }


        /// <summary>
        /// Builds a mockup document with a fixed page: it is the only factory that sets both
        /// CanGrow and IsInfinite to false.
        /// </summary>
        Document CreateMockUp()
        {
            // Uses MockupChartDocumentType from the FlowCharts namespace.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.MockupChartDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // CanGrow = false and IsInfinite = false keep the page at its set paper
                        // size, unlike the growable pages elsewhere.
                        DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5,
                        PaperSize = GetPaperSize(),
                        GridSpacing = GetGridStep(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = false,
                        IsInfinite = false,
                        LayoutAutoUpdate = false
                    }
                }
            };
        }

        /// <summary>
        /// Builds a site-map document with the standard grid page.
        /// </summary>
        Document CreateSiteMap()
        {
            // Uses SiteMapDocumentType from the FlowCharts namespace.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.SiteMapDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // Same grid, snap and growth settings as the flow-chart page.
                        DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5,
                        PaperSize = GetPaperSize(),
                        GridSpacing = GetGridStep(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        LayoutAutoUpdate = false
                    }
                }
            };
        }

        /// <summary>
        /// Builds a free drawing on the general document type, with the finer rotation snap also
        /// used for floor plans.
        /// </summary>
        Document CreateCustomDrawing()
        {
            // GeneralDocumentType comes from the Diagrams namespace, not from FlowCharts.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.GeneralDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // SnapAngle 1, as on the floor-plan page; every other setting matches the
                        // flow-chart page.
                        DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 1,
                        PaperSize = GetPaperSize(),
                        GridSpacing = GetGridStep(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        LayoutAutoUpdate = false
                    }
                }
            };
        }

        /// <summary>
        /// Builds a mind-map document whose layout arranges itself: grid and snapping are off and
        /// layout updates automatically.
        /// </summary>
        Document CreateNewMindMap()
        {
            // Uses MindMapDocumentType from the FlowCharts namespace.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.MindMapDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // GridSpacing is not set because the grid is off; SnapAngle 5 is still
                        // given. IsInfinite and LayoutAutoUpdate are both true, unlike the
                        // grid-based pages.
                        DynamicGrid = false, ShowGrid = false, SnapToGrid = false, SnapAngle = 5,
                        PaperSize = GetPaperSize(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        IsInfinite = true,
                        LayoutAutoUpdate = true
                    }
                }
            };
        }

        /// <summary>
        /// Builds an organisational chart with the same automatic layout as the mind map, but on a
        /// bounded page.
        /// </summary>
        Document CreateNewOrgChart()
        {
            // Uses OrganizationalChartDocumentType from the FlowCharts namespace.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.OrganizationalChartDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // Matches the mind-map page except that IsInfinite is false.
                        DynamicGrid = false, ShowGrid = false, SnapToGrid = false, SnapAngle = 5,
                        PaperSize = GetPaperSize(),
                        DrawingMeasureUnit = GetUnits(),
                        Margins = GetMargins(),
                        CanGrow = true,
                        IsInfinite = false,
                        LayoutAutoUpdate = true
                    }
                }
            };
        }

        /// <summary>
        /// Builds a circuit document on a fine fixed grid with 45-step rotation. It sets fewer page
        /// properties than the other factories.
        /// </summary>
        Document CreateCircuit()
        {
            // Uses CircuitDocumentType from the FlowCharts namespace.
            return new Document
            {
                DocumentType = new Aphalina.Diagrams.FlowCharts.CircuitDocumentType(),
                Pages =
                {
                    new Page
                    {
                        // DynamicGrid is off while ShowGrid and SnapToGrid stay on, so the grid
                        // keeps the fixed 2 mm spacing. This spacing comes from the static
                        // ConvertTo(from, to, value) overload, not from GetGridStep. Margins and
                        // CanGrow are not set and keep the Page defaults.
                        DynamicGrid = false, ShowGrid = true, SnapToGrid = true, SnapAngle = 45,
                        PaperSize = GetPaperSize(),
                        DrawingMeasureUnit = GetUnits(),
                        LayoutAutoUpdate = false,
                        GridSpacing = MeasureUnit.ConvertTo(MeasureUnit.Millimeter, MeasureUnit.DefaultUnit, 2)
                    }
                }
            };
        }
    }
}
