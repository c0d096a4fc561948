/*
 * Draws the diagram editor's toolbar from the document that the injected environment currently
 * holds: undo and redo, one button per drawing tool, and a zoom dropdown. A PropertyChanged event
 * on Env.MainModel passes a new model to the DocumentModel setter. The setter moves the command,
 * property and scroll subscriptions from the old model to the new one and re-renders. Those
 * subscriptions re-render the toolbar when commands, the active tool, redo state or the zoom scale
 * change. Clicks reach the document through the SwitchTo methods and ActualZoomClick, and Dispose
 * drops every subscription.
 */
using System;
using System.ComponentModel;
using Aphalina.Core;
using Aphalina.Drawing;
using Aphalina.Drawing.Blazor;
using Aphalina.Drawing.UI;
using Aphalina.Diagrams;
using Aphalina.Diagrams.UI;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using static Aphalina.Drawing.Blazor.MarkupHelpers;


namespace BlazorAppWasm2.Controls;

public class Toolbar : ComponentBase, IDisposable
{
    /// <summary>
    /// A thin vertical divider, 1px wide and 32px tall, inserted as raw markup between button
    /// groups.
    /// </summary>
    private const string Separator =
        "<span class=\"bg-gray-600\" style=\"width: 1px; height: 32px; margin: 4px;\"></span>";

    [Inject]
    private DemoEnvironment Env { get; set; }

    /// <summary>
    /// The model whose events are currently subscribed; only the DocumentModel setter writes it,
    /// and Dispose reads it to know what to detach.
    /// </summary>
    private DocumentModel? documentModel;

    /// <summary>
    /// The last seen zoom scale, where 1 means 100%; it only feeds ZoomText.
    /// </summary>
    double zoom=1;

    /// <summary>Handler on Env.MainModel, kept so that Dispose can detach it.</summary>
    private PropertyChangedEventHandler? mainModelChanged;

    /// <summary>
    /// Setting the same model again does nothing; a different one, or null, swaps the subscriptions
    /// and forces a redraw.
    /// </summary>
    public DocumentModel? DocumentModel
    {
        get => documentModel;
        set
        {
            if (value!=documentModel)
            {
                if(documentModel!=null)
                {
                    // Detaching first keeps the old model from calling into this toolbar after it
                    // has been replaced.
                    documentModel.CommandsUpdated-=documentModel_CommandsUpdated;
                    documentModel.PropertyChanged-=documentModel_PropertyChanged;
                    documentModel.ViewModel.UpdateScrollBars-= documentModel_UpdateScroll;
                }
                documentModel=value;
                if (documentModel != null)
                {
                    documentModel.CommandsUpdated+=documentModel_CommandsUpdated;
                    documentModel.PropertyChanged+=documentModel_PropertyChanged;
                    documentModel.ViewModel.UpdateScrollBars+= documentModel_UpdateScroll;
                    // Seeds the cached scale so the label is right before the first scroll event
                    // arrives.
                    zoom=documentModel.ViewModel.Zoom.Scale;
                }
                // This also runs for null, so the buttons redraw as disabled when the document
                // goes away.
                StateHasChanged();
            }
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Reads the environment's current model directly rather than the field; with no document,
        // every tool button is disabled and unchecked.
        var dm=Env.MainModel.DocumentModel;
        bool hasDocument=dm!=null;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex flex-row bg-gray-800 rounded shadow px-2 ");
        // The lambdas capture dm from this render, so a click acts on the model that was current
        // when the toolbar was last drawn.
        AddToolButton(builder, 2, "undo2", () => dm?.Undo(), false, dm?.UndoIsEnabled() ?? false, "Undo");
        AddToolButton(builder, 3, "redo2", () => dm?.Redo(), false, dm?.RedoIsEnabled() ?? false, "Redo");
        builder.AddMarkupContent(4, Separator);
        // A tool button is checked when its tool reports IsActive, and enabled whenever any
        // document exists.
        AddToolButton(builder, 5, "select", SwitchToSelect, dm?.DefaultTool.IsActive ?? false, hasDocument, "Select");
        AddToolButton(builder, 6, "draw", SwitchToRecognize, dm?.RecognizeTool.IsActive ?? false, hasDocument, "Draw and recognize");
        AddToolButton(builder, 7, "freehand", SwitchToDraw, dm?.FreeHandTool.IsActive ?? false, hasDocument, "Freehand draw");
        AddToolButton(builder, 8, "pointtype", SwitchToShape, dm?.ShapeTool.IsActive ?? false, hasDocument, "Shape");
        AddToolButton(builder, 9, "pan", SwitchToPan, dm?.PanTool.IsActive ?? false, hasDocument, "Pan");
        AddToolButton(builder, 10, "zoomregion", SwitchToZoom, dm?.ZoomTool.IsActive ?? false, hasDocument, "Zoom");
        AddToolButton(builder, 11, "rectangle", SwitchToRectangle, dm?.RectangleTool.IsActive ?? false, hasDocument, "Rectangle");
        AddToolButton(builder, 12, "ellipse", SwitchToEllipse, dm?.EllipseTool.IsActive ?? false, hasDocument, "Ellipse");
        AddToolButton(builder, 13, "line", SwitchToLine, dm?.LineTool.IsActive ?? false, hasDocument, "Line");
        builder.AddMarkupContent(14, Separator);
        builder.OpenComponent<ToolbarDropdownButton>(15);
        builder.AddAttribute(16, "Text", ZoomText);
        builder.AddAttribute(17, "ChildContent", (RenderFragment)(itemBuilder =>
        {
            itemBuilder.OpenComponent<ToolbarDropdownItem>(18);
            itemBuilder.AddAttribute(19, "IconName", "actualzoom");
            itemBuilder.AddAttribute(20, "Text", "Zoom to 100%");
            itemBuilder.AddAttribute(21, "OnClickButton", EventCallback.Factory.Create(this, ActualZoomClick));
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void AddToolButton(RenderTreeBuilder builder, int sequence, string iconName, Action onClick, bool isChecked, bool isEnabled, string tooltip)
    {
        // Opening a region per button gives each one its own sequence space, so the inner numbers
        // 0 to 5 can repeat across calls without confusing Blazor's diff of the render tree.
        builder.OpenRegion(sequence);
        builder.OpenComponent<ToolbarButton>(0);
        builder.AddAttribute(1, "IconName", iconName);
        // The callback's receiver is this toolbar, so after a click Blazor re-renders the toolbar
        // as well as the button.
        builder.AddAttribute(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddAttribute(3, "IsChecked", isChecked);
        builder.AddAttribute(4, "IsEnabled", isEnabled);
        builder.AddAttribute(5, "Tooltip", tooltip);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void documentModel_CommandsUpdated(object? sender, EventArgs args)
    {
        StateHasChanged();
    }

    /// <summary>
    /// Scroll updates can fire often, so the toolbar only re-renders when the scale differs from
    /// the cached one.
    /// </summary>
    private void documentModel_UpdateScroll(object sender, EventArgs args)
    {
        if (zoom!=documentModel.ViewModel.Zoom.Scale)
        {
            zoom=documentModel.ViewModel.Zoom.Scale;
            StateHasChanged();
        }
    }

    private void documentModel_PropertyChanged(object? sender,  PropertyChangedEventArgs args)
    {
        // Only these two property names trigger a redraw; every other change notification from the
        // model is ignored.
        if (args?.PropertyName=="Tool" ||
            args?.PropertyName=="CanRedo")
        {
            StateHasChanged();
        }
    }

    /// <summary>
    /// Formats the scale as a percentage in the current culture: 1 gives 100.0%, 0.5 gives 50.0%,
    /// and 0.005 gives .5% because the # placeholder drops a leading zero.
    /// </summary>
    public string ZoomText =>
        (zoom*100).ToString("#.0")+"%";

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // The lambda is detached in Dispose, so the environment model no longer holds this
        // component once it is gone.
        Env.MainModel.PropertyChanged+=mainModelChanged=(o, args) =>
        {
            if (args.PropertyName=="DocumentModel")
            {
                DocumentModel=Env.MainModel.DocumentModel;
            }
        };
        // The handler above only reacts to later changes, so the model present at startup is
        // attached here.
        DocumentModel=Env.MainModel.DocumentModel;
    }

    /// <summary>
    /// Handlers leave the environment model and the document, so neither keeps this toolbar alive
    /// or re-renders it once it is gone.
    /// </summary>
    public void Dispose()
    {
        Env.MainModel.PropertyChanged-=mainModelChanged;
        // The field, not Env.MainModel.DocumentModel, names the model that still holds this
        // toolbar's handlers.
        if(documentModel!=null)
        {
            documentModel.CommandsUpdated-=documentModel_CommandsUpdated;
            documentModel.PropertyChanged-=documentModel_PropertyChanged;
            documentModel.ViewModel.UpdateScrollBars-= documentModel_UpdateScroll;
        }
    }

    /// <summary>
    /// Each SwitchTo method activates one tool and does nothing when no document is loaded; the
    /// checked state is redrawn on the re-render that follows the click or on a Tool change
    /// notification.
    /// </summary>
    private void SwitchToSelect()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.DefaultTool.IsActive=true;
        }
    }

    private void SwitchToPan()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.PanTool.IsActive=true;
        }
    }
    private void SwitchToZoom()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.ZoomTool.IsActive=true;
        }
    }
    private void SwitchToRecognize()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.RecognizeTool.IsActive=true;
        }
    }
    private void SwitchToDraw()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.FreeHandTool.IsActive=true;
        }
    }
    private void SwitchToRectangle()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.RectangleTool.IsActive=true;
        }
    }
    private void SwitchToEllipse()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.EllipseTool.IsActive=true;
        }
    }
    private void SwitchToShape()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.ShapeTool.IsActive=true;
        }
    }

    private void SwitchToLine()
    {
        if (Env.MainModel.DocumentModel!=null)
        {
            Env.MainModel.DocumentModel.LineTool.IsActive=true;
        }
    }

    /// <summary>
    /// The label does not change here; zoom is refreshed only in documentModel_UpdateScroll when
    /// the view reports a new scale.
    /// </summary>
    private void ActualZoomClick()
    {
        Env.MainModel.DocumentModel?.ZoomToActual();
    }
}
