/*
 * Prints a snapshot of a WPF Grid by rebuilding its elements as fresh copies on a single landscape
 * fixed page. The constructor shows the print dialog and walks the source grid's children, looking
 * one level into child Grids. It asks GetData for a copy of each element. GetData picks a branch
 * by runtime type and copies a fixed set of layout and appearance properties. The copies are
 * collected on a sized page grid, wrapped in FixedPage, PageContent and FixedDocument, and sent to
 * the printer chosen in the dialog.
 */
using System;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;
namespace SF_C20
{
    /// <summary>
    /// The class has no fields. Creating an instance runs the whole print flow inside the
    /// constructor, and the object has no further use afterwards.
    /// </summary>
    public class Print
    {
        /// <summary>
        /// Runs on the calling thread and blocks while the modal print dialog is open. Positions on
        /// the printed page come only from each element's Margin and alignments, not from Grid rows
        /// or columns, because attached properties are never copied.
        /// </summary>
        public Print(Grid grid)
        {
            var dlg = new System.Windows.Controls.PrintDialog();
            // Starts with all pages selected while still letting the user type a page range; the
            // document built below always has exactly one page.
            dlg.PageRangeSelection = PageRangeSelection.AllPages;
            dlg.UserPageRangeEnabled = true;

            // Any exception raised while copying elements or printing ends the call without
            // printing, and its message is shown.
            try
            {
                // ShowDialog returns a nullable bool, and only an explicit true continues. False
                // or null leaves the method without printing and without showing anything.
                bool? b = dlg.ShowDialog();
                if (b == true)
                {
                    // The top-level grid which we're going to return as
                    // a document.
                    Grid grid1;
                    // grid1 refers to the same Grid object as the parameter; its children are only
                    // read here and stay attached to it.
                    grid1 = grid;
                    // pageGrid is the one container that receives every copied element. It defines
                    // no rows or columns, so each copy sits in a single cell and is placed only by
                    // its own Margin and alignments.
                    Grid pageGrid = new Grid();
                    pageGrid.Width = 994;
                    pageGrid.Height = 680;
                    // The background is fully opaque (alpha 255) and fills the whole 994 by 680
                    // area behind the copies.
                    pageGrid.Background = new SolidColorBrush(Color.FromArgb(255,43,58,72));
                    pageGrid.HorizontalAlignment = HorizontalAlignment.Left;
                    pageGrid.VerticalAlignment = VerticalAlignment.Top;
                    // Top-left alignment plus a 60-unit left and top margin put the grid at
                    // (60,60) on the page. With the sizes above it reaches x = 1054 and y = 740,
                    // inside the 1122.56 by 793.76 fixed page set below.
                    pageGrid.Margin = new Thickness(60, 60, 0, 0);
                    // A list of all UI elements
                    for (int i = 0; i < grid1.Children.Count; i++)
                    {
                        //WARNING!: Objects will not render
                        // if they have a parent. So, for
                        // instance, don't set this grid as
                        // the parent of the buttons, paths,
                        // etc.
                        if (grid1.Children[i] is Grid)
                        {
                            // Child Grids are flattened: their own children are copied straight
                            // onto pageGrid instead of copying the Grid itself. GetData has no
                            // Grid branch and would return an empty element for one.
                            Grid grids = (Grid)grid1.Children[i];
                            // The comparison is exact, so a child Grid with any other opacity,
                            // such as 0 or 0.5, is skipped together with everything inside it. Its
                            // Visibility is not consulted.
                            if (grids.Opacity == 1)
                            {
                                for (int j = 0; j < grids.Children.Count; j++)
                                {
                                    // A copy is needed because the original is still a child of
                                    // grids, and an element can have only one logical parent, so
                                    // adding the original to pageGrid would throw. A nested child
                                    // that is itself a Grid, or of another unlisted type, comes
                                    // back as an empty element.
                                    FrameworkElement pr = GetData((FrameworkElement)grids.Children[j]);
                                    // Adds the parent grid's margin to the copy's margin side by
                                    // side, so the copy keeps its offset once it sits directly on
                                    // pageGrid. For example, a grid margin of (100,50,0,0) and a
                                    // child margin of (10,5,0,0) give (110,55,0,0). The child
                                    // grid's row, column, alignment offsets and padding are not
                                    // added.
                                    pr.Margin = new Thickness(grids.Margin.Left + pr.Margin.Left,
                                           grids.Margin.Top + pr.Margin.Top,
                                           grids.Margin.Right + pr.Margin.Right,
                                           grids.Margin.Bottom + pr.Margin.Bottom);
                                    // Panel.ZIndex is not copied, so stacking on the page follows
                                    // the order in which copies are added here, which is the
                                    // source child order.
                                    pageGrid.Children.Add(pr);
                                  
                                }
                            }
                        }
                        else
                        {
                            // The cast throws InvalidCastException for a child that is a UIElement
                            // but not a FrameworkElement; the catch below then reports it and
                            // nothing is printed. Direct non-Grid children are copied whatever
                            // their Opacity, and GetData carries Opacity over only for the types
                            // that copy it.
                            FrameworkElement pr = (FrameworkElement)grid1.Children[i];
                            pageGrid.Children.Add(GetData(pr));
                        }                       

                    }
                    // Create the fixed document
                    FixedDocument fixedDoc = new FixedDocument();
                    // Only one FixedPage is built, so the printed document has a single page
                    // however many elements the source grid holds. Elements that extend past the
                    // page area are not moved onto another page.
                    FixedPage fp = new FixedPage();

                    // Now we have to make it kind of a reverse-root container
                    // because FixedPages have a fixed size.
                    dlg.PrintQueue.GetPrintCapabilities(dlg.PrintTicket);
                    // The page size is fixed in device-independent units of 1/96 inch. pageGrid,
                    // with its 60-unit offset, fits inside it with about 68.56 units to spare on
                    // the right and 53.76 at the bottom.
                    fp.Width = 1122.5574803149607;
                    fp.Height = 793.7574803149607;

                    // pageGrid becomes the only direct child of the page, so all copies share its
                    // offset and background.
                    fp.Children.Add(pageGrid);

                    // FixedDocument.Pages holds PageContent entries rather than pages, so the
                    // FixedPage is wrapped in one and attached through IAddChild on the next line.
                    PageContent pc = new PageContent();

                    (pc as System.Windows.Markup.IAddChild).AddChild(fp);
                    fixedDoc.Pages.Add(pc);
                    // Landscape is written into the dialog's PrintTicket before PrintDocument is
                    // called, so the job is sent with this orientation together with the other
                    // settings chosen in the dialog.
                    dlg.PrintTicket.PageOrientation = System.Printing.PageOrientation.Landscape;
                    // Send the fixed document to the printer.
                    dlg.PrintDocument(fixedDoc.DocumentPaginator, "Configurator SF-C Print_Page");
                }

            }
            catch (Exception ex)
            {
                // Only the exception message is shown, under an empty caption with an error icon.
                // The exception is not rethrown, so the caller cannot tell that printing failed.
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns a new, parentless element that imitates child for printing. The if/else chain
        /// tests runtime types in the order written and the first match wins, so a class derived
        /// from a type listed earlier is copied as that earlier type. Each branch copies only the
        /// properties it names. Everything else, including bindings, styles, event handlers and
        /// attached properties such as Grid.Row, keeps the new instance's defaults.
        /// </summary>
        private FrameworkElement GetData(FrameworkElement child)
        {
            // This is the result for any type that no branch matches, such as a Border, Image or
            // Grid: a bare FrameworkElement that draws nothing but still takes its place in
            // pageGrid.
            FrameworkElement element = new FrameworkElement();
                
                // Copies content, enabled state, colours, opacity, layout and explicit size. When
                // the source sizes automatically, Width and Height are NaN and carry across
                // unchanged, so the copy also sizes to its content.
                if(child is Button)
                {                  
                    Button btn_test = new Button();
                    Button btn = child as Button;
                    // Text content is assigned as is. Element content already belongs to the
                    // source button, so the copy gets a copy of it.
                    btn_test.Content = btn.Content is FrameworkElement ? GetData((FrameworkElement)btn.Content) : btn.Content;
                    // IsEnabled is carried over so the copy renders in the same enabled state as
                    // the source.
                    btn_test.IsEnabled = btn.IsEnabled;
                    btn_test.Margin = btn.Margin;
                    btn_test.Background = btn.Background;
                    btn_test.Foreground = btn.Foreground;
                    btn_test.Opacity = btn.Opacity;
                    btn_test.HorizontalAlignment = btn.HorizontalAlignment;
                    btn_test.VerticalAlignment = btn.VerticalAlignment;
                    btn_test.Height = btn.Height;
                    btn_test.Width = btn.Width;
                    // Assigning element replaces the placeholder created at the start of the
                    // method; every branch below does the same.
                    element = btn_test; ;
                }
                else if (child is System.Windows.Shapes.Rectangle)
                {
                   
                    // Copies the corner radii and size along with fill, stroke and layout, so
                    // rounded boxes print with the same shape.
                    System.Windows.Shapes.Rectangle r1 = child as System.Windows.Shapes.Rectangle;
                    element = new System.Windows.Shapes.Rectangle
                    {
                        Margin = r1.Margin,
                        RadiusX = r1.RadiusX,
                        RadiusY = r1.RadiusY,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Fill = r1.Fill,
                        Opacity = r1.Opacity,
                        Stroke = r1.Stroke,
                        StrokeThickness = r1.StrokeThickness,
                        Width = r1.Width,
                        Height = r1.Height,
                    };
                }
                else if (child is Path)
                {
                    
                    // Data and Stretch are copied together, so the geometry is scaled into Width
                    // and Height the same way as on screen.
                    Path r1 = child as Path;
                    element = new Path
                    {
                        Margin = r1.Margin,
                        Width = r1.Width,
                        Height = r1.Height,
                        Fill = r1.Fill,
                        Opacity = r1.Opacity,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Data = r1.Data,
                        Stretch = r1.Stretch,
                        Stroke = r1.Stroke,
                        StrokeThickness = r1.StrokeThickness
                    };
                   
                }
                else if (child is TextBlock)
                {
                    TextBlock r1 = child as TextBlock;
                    // Only the Text string is copied, so inline formatting such as bold runs is
                    // reduced to plain text. FontWeight and FontStyle keep their defaults.
                    element = new TextBlock
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,           
                        Width = r1.Width,
                        Height = r1.Height,
                        Opacity = r1.Opacity,
                        Foreground = r1.Foreground,
                        FontFamily = r1.FontFamily,
                        Text = r1.Text,
                        FontSize = r1.FontSize,
                        TextWrapping = r1.TextWrapping,
                        TextAlignment = r1.TextAlignment,
                    };
                }
                else if (child is Label)
                {
                    Label r1 = child as Label;
                    // Element content is copied recursively through GetData, because the source
                    // element is still the content of r1 and cannot be shared; a string or other
                    // non-element content is assigned unchanged.
                    element = new Label
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        HorizontalContentAlignment = r1.HorizontalContentAlignment,
                        VerticalContentAlignment = r1.VerticalContentAlignment,
                        Width = r1.Width,
                        Height = r1.Height,
                        Opacity = r1.Opacity,
                        FontFamily = r1.FontFamily,
                        Foreground = r1.Foreground,
                        Content = r1.Content is FrameworkElement ? GetData((FrameworkElement)r1.Content) : r1.Content,
                        FontSize = r1.FontSize,
                        Padding = r1.Padding,
                    };
                }
                else if (child is ComboBox)
                {
                    ComboBox r1 = child as ComboBox;
                    // The copy gets one item, the source's current Text, and selects it, so it
                    // prints the shown value without the list. Object initializer members run in
                    // written order, so Items is filled before SelectedIndex = 0 points at that
                    // first item. Template is copied so the closed box looks like the original.
                    element = new ComboBox
                    {
                        Template = r1.Template,
                        Items = { r1.Text },
                        Margin = r1.Margin,
                        SelectedIndex = 0,
                        Foreground = r1.Foreground, 
                        Background = r1.Background,

                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Width = r1.Width,
                        Height = r1.Height,
                    };
                   
                }
                else if(child is Xceed.Wpf.Toolkit.DoubleUpDown)
                {
                    Xceed.Wpf.Toolkit.DoubleUpDown r1 = child as Xceed.Wpf.Toolkit.DoubleUpDown;
                    // Value and FormatString are copied together so the number prints with the
                    // same formatting; a null Value stays null.
                    element = new Xceed.Wpf.Toolkit.DoubleUpDown
                    {
                        Margin = r1.Margin,
                        Foreground = r1.Foreground,
                        Background = r1.Background,
                        FormatString = r1.FormatString,
                        Value = r1.Value,
                        Width = r1.Width,
                        Height = r1.Height,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,          
                        Opacity = r1.Opacity,
                    };
                }
                else if (child is Input_Control_NoIcon)
                {

                    Input_Control_NoIcon r1 = child as Input_Control_NoIcon;
                    // Only the margin and the two alignments are copied. Any other state of the
                    // source control is not transferred by this branch, so the copy shows what a
                    // new instance shows by default.
                    element = new Input_Control_NoIcon
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                    };
                    
                }
                else if (child is InputControl_2NC_View)
                {
                    InputControl_2NC_View r1 = child as InputControl_2NC_View;
                    // This and each view branch below copy the layout plus Visibility. A collapsed
                    // or hidden source therefore stays collapsed or hidden on the page, while
                    // still being given the same margin.
                    element = new InputControl_2NC_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                   
                }
                else if (child is InputControl_1NO_1NC_View)
                {
                    InputControl_1NO_1NC_View r1 = child as InputControl_1NO_1NC_View;
                    element = new InputControl_1NO_1NC_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if(child is InputControl_PNP_Same_View)
                {
                    InputControl_PNP_Same_View r1 = child as InputControl_PNP_Same_View;
                    element = new InputControl_PNP_Same_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                }
                else if (child is InputControl_Muting_Same_View)
                {
                    InputControl_Muting_Same_View r1 = child as InputControl_Muting_Same_View;
                    element = new InputControl_Muting_Same_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is InputControl_Muting_Deff_View)
                {
                    InputControl_Muting_Deff_View r1 = child as InputControl_Muting_Deff_View;
                    element = new InputControl_Muting_Deff_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is InputControl_Override_View)
                {
                    InputControl_Override_View r1 = child as InputControl_Override_View;
                    element = new InputControl_Override_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is InputControl_KeySelect_View)
                {
                    InputControl_KeySelect_View r1 = child as InputControl_KeySelect_View;
                    element = new InputControl_KeySelect_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is InputControl_Test_View)
                {
                    InputControl_Test_View r1 = child as InputControl_Test_View;
                    element = new InputControl_Test_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is InputControl_1NC_View)
                {
                    InputControl_1NC_View r1 = child as InputControl_1NC_View;
                    element = new InputControl_1NC_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is InputControl_PNP_Deff_View)
                {
                    InputControl_PNP_Deff_View r1 = child as InputControl_PNP_Deff_View;
                    element = new InputControl_PNP_Deff_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is InputControl_PNP_One_View)
                {
                    InputControl_PNP_One_View r1 = child as InputControl_PNP_One_View;
                    element = new InputControl_PNP_One_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                }
                else if (child is InputControl_ConnectionLess)
                {
                    InputControl_ConnectionLess r1 = child as InputControl_ConnectionLess;
                    element = new InputControl_ConnectionLess
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                   
                }
                else if (child is ControlLogic_And_View)
                {
                    // The ControlLogic views follow the same four-property pattern as the input
                    // views above.
                    ControlLogic_And_View r1 = child as ControlLogic_And_View;
                    element = new ControlLogic_And_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                   
                }
                else if (child is ControlLogic_BothHands_View)
                {
                    ControlLogic_BothHands_View r1 = child as ControlLogic_BothHands_View;
                    element = new ControlLogic_BothHands_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                   
                }
                else if (child is ControlLogic_InputSelect_View)
                {
                    ControlLogic_InputSelect_View r1 = child as ControlLogic_InputSelect_View;
                    element = new ControlLogic_InputSelect_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                   
                }
                else if (child is ControlLogic_None_View)
                {
                    ControlLogic_None_View r1 = child as ControlLogic_None_View;
                    element = new ControlLogic_None_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                   
                }
                else if (child is ControlLogic_Or_View)
                {
                    ControlLogic_Or_View r1 = child as ControlLogic_Or_View;
                    element = new ControlLogic_Or_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is ControlLogic_ParallelMuting_View)
                {
                    ControlLogic_ParallelMuting_View r1 = child as ControlLogic_ParallelMuting_View;
                    element = new ControlLogic_ParallelMuting_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                else if (child is ControlLogic_SequentialMuting_View)
                {
                    ControlLogic_SequentialMuting_View r1 = child as ControlLogic_SequentialMuting_View;
                    element = new ControlLogic_SequentialMuting_View
                    {
                        Margin = r1.Margin,
                        HorizontalAlignment = r1.HorizontalAlignment,
                        VerticalAlignment = r1.VerticalAlignment,
                        Visibility = r1.Visibility
                    };
                    
                }
                // The result is either one of the branch copies or the empty placeholder, so it is
                // never null. It has no parent yet, which lets the caller adjust its Margin and
                // add it to a panel.
                return element;
            }
        }
    }
