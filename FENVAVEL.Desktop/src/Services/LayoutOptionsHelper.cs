using FENVAVEL.Data;
using FENVAVEL.Drawing;

// Aliases to resolve the naming collisions
using DataOrientation = FENVAVEL.Data.Orientation;
using DataLayoutResizingMode = FENVAVEL.Data.LayoutResizingMode;
using Orientation = FENVAVEL.Drawing.Orientation;
using LayoutResizingMode = FENVAVEL.Drawing.LayoutResizingMode;

namespace FENVAVEL.Desktop.Services;

/// <summary>
/// Provides helper methods for creating window layout options used in window management operations.
/// This helper makes it easier for consumers to create properly configured layout options.
/// </summary>
public static class LayoutOptionsHelper
{
    /// <summary>
    /// Creates layout options for removing vertical spacing between windows.
    /// This arranges windows in a single column with no spacing between them.
    /// </summary>
    /// <returns>Layout options configured for vertical spacing removal.</returns>
    public static LayoutOptions GetRemoveVerticalSpacingOptions()
    {
        // Columns = 1 with Rows = 0 fixes a single column and leaves the row count open, so every
        // window stacks in it. Spacing = 0 closes the gaps, and FitToClipArea on both axes shares the
        // area among the windows.
        return new LayoutOptions
        {
            Columns = 1,
            Rows = 0,
            Spacing = 0,
            WidthResizingMode = LayoutResizingMode.FitToClipArea,
            HeightResizingMode = LayoutResizingMode.FitToClipArea,
            Alignment = Orientation.Horizontal
        };
    }

    /// <summary>
    /// Creates Data layer layout options for removing vertical spacing between windows.
    /// This arranges windows in a single column with no spacing between them.
    /// </summary>
    /// <returns>Data layer layout options for removing vertical spacing.</returns>
    public static LayoutOptionsData GetRemoveVerticalSpacingOptionsData()
    {
        // This builds the drawing-layer options and converts them, so the two forms cannot drift
        // apart.
        return ToData( GetRemoveVerticalSpacingOptions() );
    }

    /// <summary>
    /// Creates layout options for removing horizontal spacing between windows.
    /// This arranges windows in a single row with no spacing between them.
    /// </summary>
    /// <returns>Layout options configured for horizontal spacing removal.</returns>
    public static LayoutOptions GetRemoveHorizontalSpacingOptions()
    {
        // This mirrors the vertical case: Rows = 1 with Columns = 0 puts all windows in one row.
        return new LayoutOptions
        {
            Columns = 0,
            Rows = 1,
            Spacing = 0,
            WidthResizingMode = LayoutResizingMode.FitToClipArea,
            HeightResizingMode = LayoutResizingMode.FitToClipArea,
            Alignment = Orientation.Horizontal
        };
    }

    /// <summary>
    /// Creates Data layer layout options for removing horizontal spacing between windows.
    /// This arranges windows in a single row with no spacing between them.
    /// </summary>
    /// <returns>Data layer layout options for removing horizontal spacing.</returns>
    public static LayoutOptionsData GetRemoveHorizontalSpacingOptionsData()
    {
        return ToData( GetRemoveHorizontalSpacingOptions() );
    }

    /// <summary>
    /// Creates layout options for arranging windows in a grid pattern.
    /// </summary>
    /// <param name="rows">Number of rows to arrange windows into.</param>
    /// <param name="columns">Number of columns to arrange windows into.</param>
    /// <returns>Layout options configured for grid arrangement.</returns>
    public static LayoutOptions GetArrangeInGridOptions( int rows, int columns )
    {
        // Unlike the spacing removals, Largest on both axes and a None alignment are
        // used here. Rows and columns pass through unchecked, so zero or negative values reach the
        // layout as given.
        return new LayoutOptions
        {
            Columns = columns,
            Rows = rows,
            Spacing = 0,
            WidthResizingMode = LayoutResizingMode.Largest,
            HeightResizingMode = LayoutResizingMode.Largest,
            Alignment = Orientation.None
        };
    }

    /// <summary>
    /// Creates Data layer layout options for arranging windows in a grid pattern.
    /// </summary>
    /// <param name="rows">Number of rows to arrange windows into.</param>
    /// <param name="columns">Number of columns to arrange windows into.</param>
    /// <returns>Data layer layout options for grid arrangement.</returns>
    public static LayoutOptionsData GetArrangeInGridOptionsData( int rows, int columns )
    {
        return ToData( GetArrangeInGridOptions( rows, columns ) );
    }

    /// <summary>
    /// Creates layout options for distributing windows with specific spacing.
    /// </summary>
    /// <param name="rows">Number of rows to arrange windows into.</param>
    /// <param name="columns">Number of columns to arrange windows into.</param>
    /// <param name="spacing">Spacing between windows in pixels.</param>
    /// <returns>Layout options configured for distributed arrangement with spacing.</returns>
    public static LayoutOptions GetDistributeOptions( int rows, int columns, int spacing )
    {
        // Spacing passes through unchecked. For example, a value of 10 asks for 10 pixels between
        // windows while FitToClipArea shares the rest of the area.
        return new LayoutOptions
        {
            Columns = columns,
            Rows = rows,
            Spacing = spacing,
            WidthResizingMode = LayoutResizingMode.FitToClipArea,
            HeightResizingMode = LayoutResizingMode.FitToClipArea,
            Alignment = Orientation.Horizontal
        };
    }

    /// <summary>
    /// Creates Data layer layout options for distributing windows with specific spacing.
    /// </summary>
    /// <param name="rows">Number of rows to arrange windows into.</param>
    /// <param name="columns">Number of columns to arrange windows into.</param>
    /// <param name="spacing">Spacing between windows in pixels.</param>
    /// <returns>Data layer layout options for distributed arrangement with spacing.</returns>
    public static LayoutOptionsData GetDistributeOptionsOptionsData( int rows, int columns, int spacing )
    {
        return ToData( GetDistributeOptions( rows, columns, spacing ) );
    }

    /// <summary>
    /// Converts a FENVAVEL.Drawing.LayoutOptions object to a FENVAVEL.Data.LayoutOptionsData object.
    /// </summary>
    /// <param name="options">The layout options to convert.</param>
    /// <returns>The converted layout options data.</returns>
    private static LayoutOptionsData ToData( LayoutOptions options )
    {
        // Counts and spacing copy across unchanged. The enum values are mapped member by member,
        // because the Drawing and Data types are distinct and are not cast.
        return new LayoutOptionsData
        {
            Columns = options.Columns,
            Rows = options.Rows,
            Spacing = options.Spacing,
            WidthResizingMode = ToData( options.WidthResizingMode ),
            HeightResizingMode = ToData( options.WidthResizingMode ),
            Alignment = ToData( options.Alignment )
        };
    }

    /// <summary>
    /// Converts a LayoutResizingMode to a LayoutResizingMode.
    /// </summary>
    /// <param name="mode">The layout resizing mode to convert.</param>
    /// <returns>The converted layout resizing mode.</returns>
    public static DataLayoutResizingMode ToData( this LayoutResizingMode mode )
    {
        // This starts at FitToClipArea, so any member without a case falls back to FitToClipArea.
        DataLayoutResizingMode dataMode = DataLayoutResizingMode.FitToClipArea;

        switch ( mode )
        {
            case LayoutResizingMode.None:
                dataMode = DataLayoutResizingMode.None;
                break;
            case LayoutResizingMode.First:
                dataMode = DataLayoutResizingMode.First;
                break;
            case LayoutResizingMode.Smallest:
                dataMode = DataLayoutResizingMode.Smallest;
                break;
            case LayoutResizingMode.Largest:
                dataMode = DataLayoutResizingMode.Largest;
                break;
            default:
                dataMode = DataLayoutResizingMode.FitToClipArea;
                break;
        }

        return dataMode;
    }

    /// <summary>
    /// Converts an Orientation to a DataOrientation.
    /// </summary>
    /// <param name="alignment">The orientation to convert.</param>
    /// <returns>The converted orientation.</returns>
    public static DataOrientation ToData( this Orientation alignment )
    {
        // Unknown values fall back to Horizontal, which is also the initial value.
        DataOrientation dataAlignment = DataOrientation.Horizontal;

        // None has its own case, so grid options keep None in the Data form instead of dropping
        // to the Horizontal default.
        switch ( alignment )
        {
            case Orientation.Horizontal:
                dataAlignment = DataOrientation.Horizontal;
                break;
            case Orientation.Vertical:
                dataAlignment = DataOrientation.Vertical;
                break;
            case Orientation.Both:
                dataAlignment = DataOrientation.Both;
                break;
            case Orientation.None:
                dataAlignment = DataOrientation.None;
                break;
            default:
                dataAlignment = DataOrientation.Horizontal;
                break;
        }

        return dataAlignment;
    }
}
