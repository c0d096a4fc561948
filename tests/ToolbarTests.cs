/*
 * Renders the Toolbar on its own against the app's services and checks how it follows the current
 * document. The tests cover the tool buttons and their checked style, undo and redo against the
 * history, and the zoom label with its reset menu. They also check that the toolbar ignores a
 * swapped-out document and stops following changes once it is disposed. A last test renders a
 * single dropdown item by itself.
 */
using Aphalina.Diagrams;
using Aphalina.Diagrams.UI;
using Aphalina.Drawing;
using BlazorAppWasm2;
using BlazorAppWasm2.Controls;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class ToolbarTests : BunitContext
{
    private readonly DemoEnvironment env;
    private readonly IRenderedComponent<Toolbar> toolbar;

    public ToolbarTests()
    {
        Program.AddServices(Services);
        env = Services.GetRequiredService<DemoEnvironment>();
        toolbar = Render<Toolbar>();
    }

    private DocumentModel Open()
    {
        // A one-page document, since the history test edits Pages[0].
        var model = new DocumentModel(new Document { Pages = { new Page() } });
        // The swap runs on the renderer's dispatcher, where MainModel raises PropertyChanged.
        toolbar.InvokeAsync(() => env.MainModel.DocumentModel = model);
        return model;
    }

    private AngleSharp.Dom.IElement Button(string title) => toolbar.Find($"button[title='{title}']");

    [Fact]
    public void ToolClickActivatesThatToolAndChecksItsButton()
    {
        // With no document, every titled button starts disabled.
        Assert.All(toolbar.FindAll("button[title]"), button => Assert.True(button.HasAttribute("disabled")));

        var model = Open();
        // text-yellow-500 marks the active tool's button; a new model starts on its default tool,
        // named Select.
        Assert.Contains("text-yellow-500", Button("Select").ClassName);
        Button("Ellipse").Click();

        Assert.True(model.EllipseTool.IsActive);
        Assert.False(model.DefaultTool.IsActive);
        Assert.Contains("text-yellow-500", Button("Ellipse").ClassName);
        Assert.DoesNotContain("text-yellow-500", Button("Select").ClassName);
    }

    [Fact]
    public void UndoAndRedoFollowTheHistory()
    {
        var model = Open();
        var elements = model.Document.Pages[0].Elements;
        var element = new Element();
        // Execute applies the add at once and records it, so Undo becomes enabled while Redo stays
        // disabled.
        toolbar.InvokeAsync(() => model.Execute(() => elements.Add(element), () => elements.Remove(element)));
        Assert.False(Button("Undo").HasAttribute("disabled"));
        Assert.True(Button("Redo").HasAttribute("disabled"));

        Button("Undo").Click();
        Assert.Empty(elements);
        Assert.True(Button("Undo").HasAttribute("disabled"));

        Button("Redo").Click();
        Assert.Single(elements);
    }

    [Fact]
    public void ZoomLabelShowsTheScaleAndZoomTo100ResetsIt()
    {
        var model = Open();
        // The label is expected to read the scale times 100 with one decimal: 1.25 gives 125.0%.
        toolbar.InvokeAsync(() => model.ViewModel.ZoomTo(1.25));
        var label = toolbar.Find("button[type=button]");
        Assert.Equal("125.0%", label.TextContent);

        label.Click();
        // The menu's item resets the scale to 1, and choosing it also closes the menu.
        toolbar.Find("button[role=menuitem]").Click();

        Assert.Equal(1, model.ViewModel.Zoom.Scale);
        Assert.Equal("100.0%", toolbar.Find("button[type=button]").TextContent);
        Assert.Empty(toolbar.FindAll("[role=menu]"));
    }

    [Fact]
    public async Task AfterASwapTheOldDocumentNoLongerReachesTheToolbar()
    {
        var old = Open();
        var current = Open();
        // Renders are counted after both swaps; a tool change on the old model must not add
        // another.
        var renders = toolbar.RenderCount;

        await toolbar.InvokeAsync(() => old.LineTool.IsActive = true);
        Assert.Equal(renders, toolbar.RenderCount);

        await toolbar.InvokeAsync(() => current.LineTool.IsActive = true);
        Assert.Contains("text-yellow-500", Button("Line").ClassName);

        // Once disposed, the toolbar follows neither the document nor the environment.
        var disposed = toolbar.Instance;
        // After disposal, a zoom on the current document and a swap in the environment leave the
        // instance's ZoomText and DocumentModel unchanged.
        await DisposeComponentsAsync();
        await Renderer.Dispatcher.InvokeAsync(() => current.ViewModel.ZoomTo(2));
        Assert.Equal("100.0%", disposed.ZoomText);
        await Renderer.Dispatcher.InvokeAsync(() => env.MainModel.DocumentModel = old);
        Assert.Same(current, disposed.DocumentModel);
    }

    [Fact]
    public void DropdownItemRunsItsActionOutsideADropdownAndOmitsABlankIcon()
    {
        var clicked = false;
        // A blank IconName renders no icon element, and the click reaches OnClickButton without
        // any enclosing dropdown.
        var item = Render<ToolbarDropdownItem>(parameters => parameters
            .Add(p => p.IconName, " ")
            .Add(p => p.Text, "Item")
            .Add(p => p.OnClickButton, () => clicked = true));

        item.Find("button").Click();

        Assert.True(clicked);
        Assert.Empty(item.FindAll(".icon"));
    }
}
