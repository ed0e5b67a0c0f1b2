/*
 * Builds the visual tree for the property grid's style: a DockPanel with a SearchTextBox across
 * the top and a ContentControl filling the rest, all tied to the templated PropertyGrid through
 * template bindings. PropertyGridNamespaceInfo maps XML prefixes to pairs of CLR namespace and
 * assembly. Its one shared instance goes into the XamlIlContext that Build creates, so names in
 * the markup can be resolved. Build creates each node and wraps its setup in BeginInit and
 * EndInit. It adds the node to the panel before binding its properties, and closes the root last
 * before returning it.
 */
using System;
using AvaloniaList__IControl = Avalonia.Collections.AvaloniaList<Avalonia.Controls.IControl>;
using Avalonia;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media.Transformation;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Platform;
using Avalonia.Skia;
using Avalonia.Rendering;
using Avalonia.Rendering.SceneGraph;
using Avalonia.Styling;
using Avalonia.Visuals;
using Avalonia.Visuals.Media;
using Avalonia.Visuals.Media.Imaging;
using System.Runtime.CompilerServices;
using Loader = Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers;
using FENVAVEL.Echo.View.Controls;
using FENVAVEL.Echo.View.Controls.PropertyGrid;
using FENVAVEL.Echo.View.Controls.PropertyGrid.Controls;
using System.Runtime.Versioning;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using System.Collections.Generic;
using System.ComponentModel;
namespace CompiledAvaloniaXaml {
    internal partial class AvaloniaResources {
        public partial class PropertyGridNamespaceInfo : global::Avalonia.Markup.Xaml.XamlIl.Runtime.IAvaloniaXamlIlXmlNamespaceInfoProvider
        {
            /// <summary>
            /// The static constructor runs once per type, before the first access to any static
            /// member. So Singleton is already assigned when Build reads it, and every Build call
            /// shares one prefix map instead of rebuilding it.
            /// </summary>
            static PropertyGridNamespaceInfo()
            {
 Singleton = new AvaloniaResources.PropertyGridNamespaceInfo(); 
            }
            /// <summary>
            /// Fills _services once per instance with a fixed table, keyed by XML prefix. Each
            /// value lists the CLR namespace and assembly pairs that the prefix may resolve to.
            /// Nothing changes the table after this constructor returns.
            /// </summary>
            public PropertyGridNamespaceInfo() {
                // Within one prefix, a CLR namespace can appear more than once with different
                // assemblies. For example, Avalonia.Controls is listed under both the
                // Avalonia.Controls and Avalonia.Styling assemblies. Each entry must therefore
                // name both the namespace and the assembly for a type to be found.
                _services = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IReadOnlyList<global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo>>
                {
                    { "", new global::System.Collections.Generic.List<global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo>
                        {
                            // The first list holds the framework namespaces used by the markup,
                            // one entry per namespace and assembly pair.
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Animation",
                                ClrAssemblyName = "Avalonia.Animation"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Animation.Easings",
                                ClrAssemblyName = "Avalonia.Animation"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Animation.Animators",
                                ClrAssemblyName = "Avalonia.Animation"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                // Avalonia.Data.Converters lives in Avalonia.Base, while
                                // Avalonia.Data is listed further down under Avalonia.Markup. The
                                // two namespaces resolve against different assemblies.
                                ClrNamespace = "Avalonia.Data.Converters",
                                ClrAssemblyName = "Avalonia.Base"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                // The root Avalonia namespace is listed twice, here for
                                // Avalonia.Controls and again at the end for Avalonia.Visuals.
                                // Types from either assembly can then be named without a prefix.
                                ClrNamespace = "Avalonia",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Controls",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Controls.Embedding",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Controls.Presenters",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Controls.Primitives",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Controls.Shapes",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Controls.Templates",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Controls.Notifications",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Controls.Chrome",
                                ClrAssemblyName = "Avalonia.Controls"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Input",
                                ClrAssemblyName = "Avalonia.Input"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Input.GestureRecognizers",
                                ClrAssemblyName = "Avalonia.Input"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Layout",
                                ClrAssemblyName = "Avalonia.Layout"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Data",
                                ClrAssemblyName = "Avalonia.Markup"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Markup.Data",
                                ClrAssemblyName = "Avalonia.Markup"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Markup.Xaml.MarkupExtensions",
                                ClrAssemblyName = "Avalonia.Markup.Xaml"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Markup.Xaml.Styling",
                                ClrAssemblyName = "Avalonia.Markup.Xaml"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Markup.Xaml.Templates",
                                ClrAssemblyName = "Avalonia.Markup.Xaml"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                // A second entry for Avalonia.Controls, pointing at the
                                // Avalonia.Styling assembly. Types in that namespace that are
                                // defined in Avalonia.Styling resolve through this entry rather
                                // than the earlier one.
                                ClrNamespace = "Avalonia.Controls",
                                ClrAssemblyName = "Avalonia.Styling"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.LogicalTree",
                                ClrAssemblyName = "Avalonia.Styling"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Styling",
                                ClrAssemblyName = "Avalonia.Styling"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                // Makes the Fluent theme types available to the same unprefixed
                                // names as the core controls.
                                ClrNamespace = "Avalonia.Themes.Fluent",
                                ClrAssemblyName = "Avalonia.Themes.Fluent"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                // Avalonia.Animation appears again here for the Avalonia.Visuals
                                // assembly, alongside the earlier Avalonia.Animation assembly
                                // entry.
                                ClrNamespace = "Avalonia.Animation",
                                ClrAssemblyName = "Avalonia.Visuals"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Media",
                                ClrAssemblyName = "Avalonia.Visuals"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Media.Imaging",
                                ClrAssemblyName = "Avalonia.Visuals"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia.Media.Transformation",
                                ClrAssemblyName = "Avalonia.Visuals"
                            },
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "Avalonia",
                                ClrAssemblyName = "Avalonia.Visuals"
                            }
                        }
                    },
                    { "x", new global::System.Collections.Generic.List<global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo>
                        {
                        }
                    },
                    { "pg", new global::System.Collections.Generic.List<global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo>
                        {
                            // The pg prefix resolves only to the PropertyGrid namespace in the
                            // FENVAVEL.Echo.View assembly, where PropertyGrid and its properties
                            // used by Build are declared.
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "FENVAVEL.Echo.View.Controls.PropertyGrid",
                                ClrAssemblyName = "FENVAVEL.Echo.View"
                            }
                        }
                    },
                    { "controls", new global::System.Collections.Generic.List<global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo>
                        {
                            // The controls prefix resolves only to the namespace holding
                            // SearchTextBox, the search box that Build places at the top of the
                            // panel.
                            new global::Avalonia.Markup.Xaml.XamlIl.Runtime.AvaloniaXamlIlXmlNamespaceInfo
                            {
                                ClrNamespace = "FENVAVEL.Echo.View.Controls.PropertyGrid.Controls",
                                ClrAssemblyName = "FENVAVEL.Echo.View"
                            }
                        }
                    }
                };
            }
        }
        /// <summary>
        /// Holds the single Build method that creates the tree for the PropertyGrid.xaml resource.
        /// </summary>
        class XamlClosure_42
        {
            /// <summary>
            /// Returns the finished DockPanel typed as object. prov may be null; in that case no
            /// root object is looked up and the context's RootObject is not set here.
            /// </summary>
            public static object Build(global::System.IServiceProvider prov) {
                // The context is typed to Styles, the root type of the resource, and carries the
                // shared prefix map. The avares URI names the PropertyGrid.xaml resource this tree
                // belongs to.
                var ctx = new XamlIlContext.Context<Avalonia.Styling.Styles>(prov, new object[] { global::CompiledAvaloniaXaml.AvaloniaResources.PropertyGridNamespaceInfo.Singleton }, "avares://FENVAVEL.Echo.View/Styles/PropertyGrid/PropertyGrid.xaml");
                // When the provider supplies an IRootObjectProvider, its RootObject becomes the
                // context root. The cast throws InvalidCastException if that object is neither
                // null nor a Styles.
                if (prov is not null && prov.GetService(typeof(global::Avalonia.Markup.Xaml.IRootObjectProvider)) is global::Avalonia.Markup.Xaml.IRootObjectProvider rootProvider0) { var rootPrefix0 = rootProvider0.RootObject;ctx.RootObject = (global::Avalonia.Styling.Styles) rootPrefix0; };
                // The DockPanel is both the intermediate root and the value Build finally returns.
                // It is created before any child so the children have a parent to be added to.
                ctx.IntermediateRoot = new global::Avalonia.Controls.DockPanel();
                var xamlIlIntermediateRoot = (global::Avalonia.Controls.DockPanel) ctx.IntermediateRoot;
                ((global::System.ComponentModel.ISupportInitialize)(xamlIlIntermediateRoot)).BeginInit();
                // With LastChildFill true, the last child added (the ContentControl) takes all
                // space left after the SearchTextBox is docked to the top. If a new child is added
                // after the ContentControl, that child would fill instead.
                xamlIlIntermediateRoot.LastChildFill = (bool) true;
                var __root0 = xamlIlIntermediateRoot;
                var xamlIlEnsureControlTheme7 = __root0;
                // The panel's Background follows the Background of the templated control, so
                // setting Background on a PropertyGrid recolors this panel.
                xamlIlEnsureControlTheme7.Bind(global::Avalonia.Controls.Panel.BackgroundProperty, new global::Avalonia.Data.TemplateBinding(Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty).ProvideValue());
                var children = __root0;
                // The search box is created first, so it is the first child and claims the top
                // strip before the fill child is measured.
                var __node8 = new global::FENVAVEL.Echo.View.Controls.PropertyGrid.Controls.SearchTextBox();
                ((global::System.ComponentModel.ISupportInitialize)(__node8)).BeginInit();
                ((global::Avalonia.Collections.AvaloniaList<global::Avalonia.Controls.IControl>) children.Children).Add((global::Avalonia.Controls.IControl) __node8);
                var obj0 = (global::FENVAVEL.Echo.View.Controls.PropertyGrid.Controls.SearchTextBox) __node8;
                // Dock.Top pins the search box to the top edge and lets it span the full width.
                global::Avalonia.Controls.DockPanel.SetDock(obj0, global::Avalonia.Controls.Dock.Top);
                var obj1 = (global::FENVAVEL.Echo.View.Controls.PropertyGrid.Controls.SearchTextBox) __node8;
                var xamlIlEnsureControlTheme11 = obj1;
                // TwoWay makes typing in the box update PropertyGrid.PropertyFilter, and a
                // PropertyFilter set from code updates the box's text.
                xamlIlEnsureControlTheme11.Bind(global::Avalonia.Controls.TextBox.TextProperty, new global::Avalonia.Data.TemplateBinding(global::FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyGrid.PropertyFilterProperty) { Mode = global::Avalonia.Data.BindingMode.TwoWay }.ProvideValue());
                var obj2 = (global::FENVAVEL.Echo.View.Controls.PropertyGrid.Controls.SearchTextBox) __node8;
                // The search box shows or hides with PropertyGrid.PropertyFilterIsVisible. When it
                // is hidden, the ContentControl below takes the freed space.
                obj2.Bind(global::Avalonia.Visual.IsVisibleProperty, new global::Avalonia.Data.TemplateBinding(global::FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyGrid.PropertyFilterIsVisibleProperty).ProvideValue());
                ((global::System.ComponentModel.ISupportInitialize)(__node8)).EndInit();
              // Created second, so it is the last child and receives the fill space from
              // LastChildFill.
              var __node10 = new global::Avalonia.Controls.ContentControl();
              ((global::System.ComponentModel.ISupportInitialize)(__node10)).BeginInit();
              ((global::Avalonia.Collections.AvaloniaList<global::Avalonia.Controls.IControl>) children.Children).Add((global::Avalonia.Controls.IControl) __node10);
              var obj3 = (global::Avalonia.Controls.ContentControl) __node10;
              // Shows whatever object PropertyGrid.Layout holds. When Layout changes, the
              // displayed content changes with it.
              obj3.Bind(global::Avalonia.Controls.ContentControl.ContentProperty, new global::Avalonia.Data.TemplateBinding(global::FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyGrid.LayoutProperty).ProvideValue());
              var obj4 = (global::Avalonia.Controls.ContentControl) __node10;
              var xamlIlEnsureControlTheme13 = obj4;
              // Sets TextBlock's Foreground on the ContentControl from the templated control's
              // Foreground, so text inside the shown layout can take the grid's Foreground.
              xamlIlEnsureControlTheme13.Bind(global::Avalonia.Controls.TextBlock.ForegroundProperty, new global::Avalonia.Data.TemplateBinding(Avalonia.Controls.Primitives.TemplatedControl.ForegroundProperty).ProvideValue());
              ((global::System.ComponentModel.ISupportInitialize)(__node10)).EndInit();
                ((global::System.ComponentModel.ISupportInitialize)(xamlIlIntermediateRoot)).EndInit();
                // The root's EndInit has already run after both children closed theirs, so the
                // returned panel is fully initialized.
                return xamlIlIntermediateRoot;
            }
        }
    }
}
