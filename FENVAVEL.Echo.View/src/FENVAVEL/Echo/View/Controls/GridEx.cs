/*
 * Extends Avalonia's Grid so that user rows and columns are laid out with fixed-pixel spacing
 * definitions between them and padding definitions at the outer edges, while children still
 * address cells by user index. After initialization, UpdateRows and UpdateColumns rebuild the
 * definition lists as padding, user, spacing, user, …, padding, so user index k lands at grid
 * index 2k + 1. UpdateChildren then maps each child's user cell and spans into that layout, flows
 * children whose cell is taken into the next free cell in row-major order, and adds rows as
 * needed. Comma-separated alignment strings are parsed into per-column lists that placement
 * applies. A layer drawn below the children paints alternating row bands from the arranged row
 * heights, and the _isUpdating flag shared by the rebuild methods makes a call that arrives during
 * another one return at once.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Extensions;
namespace FENVAVEL.Echo.View.Controls;

public class GridEx : Grid
{
	/// <summary>
	/// Pixel height of each spacing row between user rows; after initialization a change resizes
	/// the spacing definitions in place instead of rebuilding, and RenderRows also uses it for band
	/// arithmetic.
	/// </summary>
	public double RowSpacing
	{
		get => _rowSpacing;
		set => SetAndRaise( RowSpacingProperty, ref _rowSpacing, value );
	}

	public double ColumnSpacing
	{
		get => _columnSpacing;
		set => SetAndRaise( ColumnSpacingProperty, ref _columnSpacing, value );
	}

	/// <summary>
	/// Realized as pixel-sized spacing definitions at the outer edges when rows and columns are
	/// rebuilt, and folded into the first and last row bands when FillRowSpacing is true.
	/// </summary>
	public new Thickness Padding
	{
		get => _padding;
		set => SetAndRaise( PaddingProperty, ref _padding, value );
	}

	/// <summary>
	/// Comma-separated HorizontalAlignment names, one per user column; with "Left, Right", column 0
	/// gets Left and column 1 gets Right, and when WithinCount( x ) is false the last parsable
	/// entry, Right, is used; an entry that fails to parse leaves that column's children untouched.
	/// </summary>
	public string ContentHorizontalAlignment
	{
		get => _contentHorizontalAlignment;
		set => SetAndRaise( ContentHorizontalAlignmentProperty, ref _contentHorizontalAlignment, value );
	}

	/// <summary>
	/// Parsed the same way, and placement also looks it up by the child's user column, not its row.
	/// </summary>
	public string ContentVerticalAlignment
	{
		get => _contentVerticalAlignment;
		set => SetAndRaise( ContentVerticalAlignmentProperty, ref _contentVerticalAlignment, value );
	}

	/// <summary>
	/// When greater than zero, every user row and every row added for overflowing children gets
	/// this pixel height; zero or less leaves existing heights alone and makes added rows Auto.
	/// </summary>
	public double AbsoluteRowHeight 
	{ 
		get => _absoluteRowHeight;
		set => SetAndRaise( AbsoluteRowHeightProperty, ref _absoluteRowHeight, value );
	}

	/// <summary>
	/// When true, user row 0 is painted with HeaderRowFill and the even/odd alternation starts at
	/// row 1.
	/// </summary>
	public bool HeaderRowIsEnabled
	{
		get => _headerRowIsEnabled;
		set => SetAndRaise( HeaderRowIsEnabledProperty, ref _headerRowIsEnabled, value );
	}

	public IBrush HeaderRowFill
	{
		get => _headerRowFill;
		set => SetAndRaise( HeaderRowFillProperty, ref _headerRowFill, value );
	}

	public IBrush OddRowFill 
	{
		get => _oddRowFill;
		set => SetAndRaise( OddRowFillProperty, ref _oddRowFill, value );
	}

	public IBrush EvenRowFill 
	{
		get => _evenRowFill;
		set => SetAndRaise( EvenRowFillProperty, ref _evenRowFill, value );
	}

	/// <summary>
	/// When true, each row band also covers half of the spacing on each side, plus the padding on
	/// the outer rows, so the bands touch; when false, the gaps stay unpainted.
	/// </summary>
	public bool FillRowSpacing
	{
		get => _fillRowSpacing;
		set => SetAndRaise( FillRowSpacingProperty, ref _fillRowSpacing, value );
	}

	/// <summary>
	/// Raised at the start of each row-fill render, before any early return, so handlers can draw
	/// beneath the children even when no fills are set.
	/// </summary>
	public event Action<DrawingContext>? Rendering;

	/// <summary>
	/// Definitions the user supplied, plus rows appended by placement, in their order; padding and
	/// spacing definitions are filtered out by their ISpacingDefinition marker.
	/// </summary>
	public IEnumerable<global::Avalonia.Controls.ColumnDefinition> UserColumnDefinitions => ColumnDefinitions.Where( x => x is not ISpacingDefinition );

	public IEnumerable<global::Avalonia.Controls.RowDefinition> UserRowDefinitions => RowDefinitions.Where( x => x is not ISpacingDefinition );

	/// <summary>
	/// Counts of user columns and rows, at least one after a rebuild; _columnCount is the stride of
	/// the linear cell index y * _columnCount + x, and placement is skipped while either count is
	/// zero.
	/// </summary>
	private int _columnCount;
	private int _rowCount;
	private bool _isUpdating;
	private double _rowSpacing;
	private double _columnSpacing;
	private Thickness _padding;
	private string? _contentHorizontalAlignment;
	private string? _contentVerticalAlignment;
	private double _absoluteRowHeight;
	private bool _headerRowIsEnabled;
	/// <summary>
	/// Parsed per-column alignments; a null entry marks a name that failed to parse.
	/// </summary>
	private List<HorizontalAlignment?> _horizontalAlignments = [];
	private List<VerticalAlignment?> _verticalAlignments = [];
	/// <summary>
	/// Non-null default, so the header row is painted unless this is cleared.
	/// </summary>
	private IBrush? _headerRowFill = new SolidColorBrush( Color.FromRgb( 10, 138, 255 ) );
	private IBrush? _oddRowFill;
	private IBrush? _evenRowFill;
	private bool _fillRowSpacing = true;

	/// <summary>
	/// In every setter, SetAndRaise raises the change that OnPropertyChanged reacts to once the
	/// grid is initialized.
	/// </summary>
	public static readonly DirectProperty<GridEx, double> RowSpacingProperty = AvaloniaProperty.RegisterDirect<GridEx, double>
		(
			nameof( RowSpacing ),
			o => o.RowSpacing,
			(o, v) => o.RowSpacing = v
		);
	public static readonly DirectProperty<GridEx, double> ColumnSpacingProperty = AvaloniaProperty.RegisterDirect<GridEx, double>
		(
			nameof( ColumnSpacing ),
			o => o.ColumnSpacing,
			(o, v) => o.ColumnSpacing = v
		);
	public new static readonly DirectProperty<GridEx, Thickness> PaddingProperty = AvaloniaProperty.RegisterDirect<GridEx, Thickness>
		(
			nameof( Padding ),
			o => o.Padding,
			( o, v ) => o.Padding = v
		);
	public static readonly DirectProperty<GridEx, string?> ContentHorizontalAlignmentProperty = AvaloniaProperty.RegisterDirect<GridEx, string?>
		(
			nameof( ContentHorizontalAlignment ),
			o => o.ContentHorizontalAlignment,
			(o, v) => o.ContentHorizontalAlignment = v
		);
	public static readonly DirectProperty<GridEx, string?> ContentVerticalAlignmentProperty = AvaloniaProperty.RegisterDirect<GridEx, string?>
		(
			nameof( ContentVerticalAlignment ),
			o => o.ContentVerticalAlignment,
			(o, v) => o.ContentVerticalAlignment = v
		);
	public static readonly DirectProperty<GridEx, double> AbsoluteRowHeightProperty = AvaloniaProperty.RegisterDirect<GridEx, double>
		(
			nameof( AbsoluteRowHeight ),
			o => o.AbsoluteRowHeight,
			( o, v ) => o.AbsoluteRowHeight = v
		);
	public static readonly DirectProperty<GridEx, bool> HeaderRowIsEnabledProperty = AvaloniaProperty.RegisterDirect<GridEx, bool>
		(
			nameof( HeaderRowIsEnabled ),
			o => o.HeaderRowIsEnabled,
			( o, v ) => o.HeaderRowIsEnabled = v
		);
	public static readonly DirectProperty<GridEx, IBrush?> HeaderRowFillProperty = AvaloniaProperty.RegisterDirect<GridEx, IBrush?>
		(
			nameof( HeaderRowFill ),
			o => o.HeaderRowFill,
			( o, v ) => o.HeaderRowFill = v
		);
	public static readonly DirectProperty<GridEx, IBrush?> OddRowFillProperty = AvaloniaProperty.RegisterDirect<GridEx, IBrush?>
		(
			nameof( OddRowFill ),
			o => o.OddRowFill,
			(o, v) => o.OddRowFill = v
		);
	public static readonly DirectProperty<GridEx, IBrush?> EvenRowFillProperty = AvaloniaProperty.RegisterDirect<GridEx, IBrush?>
		(
			nameof( EvenRowFill ),
			o => o.EvenRowFill,
			(o, v) => o.EvenRowFill = v
		);
	public static readonly DirectProperty<GridEx, bool> FillRowSpacingProperty = AvaloniaProperty.RegisterDirect<GridEx, bool>
		(
			nameof( FillRowSpacing ),
			o => o.FillRowSpacing,
			( o, v ) => o.FillRowSpacing = v
		);

	public GridEx()
	{
		// Changes made before initialization are ignored because OnInitialized does the full build
		// once; after that, any edit to the definitions rebuilds the interleaved layout.
		RowDefinitions.CollectionChanged += ( _, e ) =>
		{
			if( IsInitialized )
			{
				UpdateRows(); 
			}
		};
		ColumnDefinitions.CollectionChanged += ( _, e ) =>
		{
			if( IsInitialized )
			{
				UpdateColumns(); 
			}
		};
		Children.CollectionChanged += Children_CollectionChanged;
		// Panel.Render is sealed in Avalonia 11: the row fills are drawn by a layer below the children.
		VisualChildren.Add( _rowFillLayer = new RowFillLayer( this ) { ZIndex = int.MinValue } );
	}

	private readonly RowFillLayer _rowFillLayer;

	/// <summary>
	/// Hands all of its drawing to RenderRows, so the bands follow the grid's current row heights
	/// and fills.
	/// </summary>
	private sealed class RowFillLayer( GridEx grid ) : Control
	{
		public override void Render( DrawingContext context ) => grid.RenderRows( context );
	}

	/// <summary>
	/// The fill layer is not in Children, so the base arrange does not place it; here it is
	/// stretched over the whole grid and redrawn so the bands match the rows just arranged.
	/// </summary>
	protected override Size ArrangeOverride( Size arrangeSize )
	{
		var size = base.ArrangeOverride( arrangeSize );
		_rowFillLayer.Arrange( new Rect( size ) );
		_rowFillLayer.InvalidateVisual();
		return size;
	}

	/// <summary>
	/// Order matters: alignment lists are parsed before placement reads them, AbsoluteRowHeight is
	/// applied before the rows are copied, and UpdateRows and UpdateColumns set the counts that
	/// UpdateChildren needs to be nonzero; then every child is treated as new, and its indices are
	/// read as set in markup.
	/// </summary>
	protected override void OnInitialized()
	{
		base.OnInitialized();

		UpdateContentHorizontalAlignment();
		UpdateContentVerticalAlignment();
		UpdateRowDefinitions();
		UpdateRows();
		UpdateColumns();
		UpdateChildren( Children );
	}

	/// <summary>
	/// Changes before initialization are dropped because OnInitialized applies every setting.
	/// </summary>
	protected override void OnPropertyChanged( AvaloniaPropertyChangedEventArgs change )
	{
		base.OnPropertyChanged( change );

		if( !IsInitialized )
		{
			return; 
		}

		if( change.Property.Name == nameof( RowSpacing ) )
		{
			UpdateRowSpacing();
		}
		else if( change.Property.Name == nameof( ColumnSpacing ) )
		{
			UpdateColumnSpacing();
		}
		else if( change.Property.Name == nameof( AbsoluteRowHeight ) )
		{
			UpdateRowDefinitions();
		}
		else if( change.Property.Name == nameof( Padding ) )
		{
			UpdateRowSpacing();
			UpdateColumnSpacing();
		}
		else if( change.Property.Name == nameof( ContentHorizontalAlignment ) )
		{
			UpdateContentHorizontalAlignment();
			// Grid indices are turned back into user indices first, because UpdateChildren reads
			// the indices of every child it is given as user ones; without this, a child at grid
			// column 3 (user 1) would be mapped again to 7.
			RestoreUserIndices();
			UpdateChildren( Children );
		}
		else if( change.Property.Name == nameof( ContentVerticalAlignment ) )
		{
			UpdateContentVerticalAlignment();
			RestoreUserIndices();
			UpdateChildren( Children );
		}
	}

	/// <summary>
	/// Removals, moves and resets are ignored, so the cell a removed child held stays empty until
	/// another child is placed.
	/// </summary>
	private void Children_CollectionChanged( object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
	{
		if( IsInitialized )
		{
			if( e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add 
				|| e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace )
			{
				// Only newly added children are placed; the cells of children already in the grid
				// count as taken.
				UpdateChildren( e.NewItems! );
			}
		}
	}

	/// <summary>
	/// Only sets the heights of the user rows; the spacing and padding rows are left as they are.
	/// </summary>
	private void UpdateRowDefinitions()
	{
		if( AbsoluteRowHeight <= 0 )
		{
			return; 
		}

		foreach(var rowDefinition in UserRowDefinitions)
		{
			rowDefinition.Height = new( AbsoluteRowHeight );
		}
	}

	private void UpdateRows()
	{
		if( _isUpdating )
		{
			return; 
		}

		_isUpdating = true;

		RowDefinitions userRowDefinitions = new();
		// A snapshot of the current user rows, taken before RowDefinitions is replaced.
		userRowDefinitions.AddRange( UserRowDefinitions );

		_rowCount = userRowDefinitions.Count;

		if( _rowCount == 0 )
		{
			// With no user rows, one row is created so placement always has a cell.
			userRowDefinitions.Add
				(
					AbsoluteRowHeight > 0 
						? new( AbsoluteRowHeight, GridUnitType.Pixel ) 
						: new( GridLength.Auto )
				);

			_rowCount = 1;
		}

		RowDefinitions rowDefinitions = new();

		int y = 0;
		int c = 0;

		rowDefinitions.Add( new SpacingRowDefinition( Padding.Top ) );

		// Alternates on c so that no spacing follows the last user row; three user rows give Pad,
		// R0, S, R1, S, R2, Pad, seven definitions, with user row k at index 2k + 1.
		while( y < userRowDefinitions.Count )
		{
			if( c % 2 == 0 )
			{
				rowDefinitions.Add( userRowDefinitions[ y ] );
				y++;
			}
			else
			{
				rowDefinitions.Add( new SpacingRowDefinition( RowSpacing ) );
			}

			c++;
		}

		rowDefinitions.Add( new SpacingRowDefinition( Padding.Bottom ) );

		RowDefinitions = rowDefinitions;

		_isUpdating = false;
	}

	/// <summary>
	/// Mirrors UpdateRows for columns, using Padding.Left, Padding.Right and ColumnSpacing; with no
	/// user columns, one Auto column is used.
	/// </summary>
	private void UpdateColumns()
	{
		if( _isUpdating )
		{
			return; 
		}

		_isUpdating = true;

		var userColumnDefinitions = new ColumnDefinitions();
		userColumnDefinitions.AddRange( UserColumnDefinitions );

		_columnCount = userColumnDefinitions.Count;

		if( _columnCount == 0 )
		{
			userColumnDefinitions.Add( new( GridLength.Auto ) );

			_columnCount = 1;
		}

		ColumnDefinitions columnDefinitions = [];

		int x = 0, c = 0;

		columnDefinitions.Add( new SpacingColumnDefinition( Padding.Left ) );

		while( x < userColumnDefinitions.Count )
		{
			if( c % 2 == 0 )
			{
				columnDefinitions.Add( userColumnDefinitions[ x ] );
				x++;
			}
			else
			{
				columnDefinitions.Add( new SpacingColumnDefinition( ColumnSpacing ) );
			}

			c++;
		}

		columnDefinitions.Add( new SpacingColumnDefinition( Padding.Right ) );

		ColumnDefinitions = columnDefinitions;

		_isUpdating = false;
	}

	/// <summary>
	/// Places the given children into user cells, then rewrites their Grid indices and spans into
	/// the interleaved layout; a child whose requested cell is taken is marked -1 and later moved
	/// to the lowest free linear index.
	/// </summary>
	private void UpdateChildren( IList children )
	{
		if( _isUpdating || _columnCount == 0 || _rowCount == 0 )
		{
			return; 
		}

		_isUpdating = true;

		var hasChanges = false;

		List<int> cells = [];
		Dictionary< Avalonia.Controls.Control, int > childCells = [];

		// Children placed before keep their cells: their grid indices map back to user cells, and
		// their spans are reserved as below.
		foreach( Avalonia.Controls.Control placed in Children )
		{
			if( !children.Contains( placed ) )
			{
				// Grid back to user: grid column 3 gives (3 - 1) / 2 = 1, and a grid span of 3
				// gives (3 + 1) / 2 = 2; the cells reserved are the span's top row and its left
				// column.
				int x = ( Avalonia.Controls.Grid.GetColumn( placed ) - 1 ) / 2;
				int y = ( Avalonia.Controls.Grid.GetRow( placed ) - 1 ) / 2;

				for( int i = 0; i < ( Avalonia.Controls.Grid.GetColumnSpan( placed ) + 1 ) / 2; i++ )
				{
					cells.Add( y * _columnCount + x + i );
				}

				for( int i = 1; i < ( Avalonia.Controls.Grid.GetRowSpan( placed ) + 1 ) / 2; i++ )
				{
					cells.Add( ( y + i ) * _columnCount + x );
				}
			}
		}

		foreach( Avalonia.Controls.Control child in children )
		{
			// A new child's Grid.Column and Grid.Row are still user indices, so children left at
			// the default 0,0 collide after the first one and flow into the next free cells.
			int x = Avalonia.Controls.Grid.GetColumn( child );
			int y = Avalonia.Controls.Grid.GetRow( child ); 
			int pos = y * _columnCount + x;

			if( cells.Contains( pos ) )
			{
				childCells[ child ] = -1;
			}
			else
			{
				cells.Add( pos );
				childCells[ child ] = pos;

				int columnSpan = Avalonia.Controls.Grid.GetColumnSpan( child );
				int rowSpan = Avalonia.Controls.Grid.GetRowSpan( child );

				for( int i = 1; i < columnSpan; i++ )
				{
					cells.Add( y * _columnCount + x + i );
				}

				for( int i = 1; i < rowSpan; i++ )
				{
					cells.Add( ( y + i ) * _columnCount + x );
				}
			}
		}
		foreach( Avalonia.Controls.Control child in childCells.Keys )
		{
			int pos = childCells[ child ];

			if( pos < 0 )
			{
				// Counts up from -1, so the search starts at 0; with two columns and cells 0, 1
				// and 2 taken it stops at 3, giving x = 1, y = 1.
				do
				{
					pos++;
				} while( cells.Contains( pos ) );

				childCells[ child ] = pos;

				cells.Add( pos );
			}

			int x = pos % _columnCount;
			int y = pos / _columnCount;

			// The new row is appended after the bottom padding without spacing around it; the
			// UpdateRows call at the end rebuilds the layout so it becomes the last user row.
			if( y >= _rowCount )
			{
				RowDefinitions.Add
					(
						AbsoluteRowHeight > 0 
							? new( AbsoluteRowHeight, GridUnitType.Pixel ) 
							: new( GridLength.Auto )
					);

				_rowCount += 1;
				hasChanges = true;
			}

			if( _horizontalAlignments.Count > 0 )
			{
				// In a column whose width is not Auto, controls accepted by
				// IshorizontalStretchable are stretched even if their alignment was set
				// explicitly; otherwise a locally set alignment is kept.
				if( UserColumnDefinitions.ElementAt( x )?.Width.IsAuto == false && IshorizontalStretchable( child ) )
				{
					child.HorizontalAlignment = HorizontalAlignment.Stretch;
				}
				else if( !child.IsSet( Layoutable.HorizontalAlignmentProperty ) )
				{
					if( _horizontalAlignments.WithinCount( x ) )
					{
						if( _horizontalAlignments[ x ] is HorizontalAlignment alignment)
						{
							child.HorizontalAlignment = alignment;
						} 
					} 
					else if( _horizontalAlignments.LastOrDefault( a => a != null ) is HorizontalAlignment alignment )
					{
						child.HorizontalAlignment = alignment;
					}
				}
			}

			// Uses the same lookup as the horizontal case, keyed by the column x.
			if( _verticalAlignments.Count > 0 && !child.IsSet( Layoutable.VerticalAlignmentProperty ) )
			{
				if( _verticalAlignments.WithinCount( x ) )
				{
					if( _verticalAlignments[ x ] is VerticalAlignment alignment)
					{
						child.VerticalAlignment = alignment;
					} 
				}
				else if( _verticalAlignments.LastOrDefault( a => a != null ) is VerticalAlignment alignment )
				{
					child.VerticalAlignment = alignment;
				}
			}

			// User to grid: index k becomes 2k + 1 and span s becomes 2s - 1, so a span of 2
			// covers both user columns and the spacing column between them.
			Avalonia.Controls.Grid.SetColumn( child, x * 2 + 1 );
			Avalonia.Controls.Grid.SetColumnSpan( child, Avalonia.Controls.Grid.GetColumnSpan( child ) * 2 - 1 );
			Avalonia.Controls.Grid.SetRow( child, y * 2 + 1 );
			Avalonia.Controls.Grid.SetRowSpan( child, Avalonia.Controls.Grid.GetRowSpan( child ) * 2 - 1 );
		}

		_isUpdating = false;

		// Runs only after the flag is cleared, since UpdateRows would otherwise return at once.
		if( hasChanges )
		{
			UpdateRows();
		}
	}

	private bool IshorizontalStretchable( Avalonia.Controls.Control control )
	{
		return control is Avalonia.Controls.TextBox
			|| control is Avalonia.Controls.ComboBox
			|| control is Avalonia.Controls.NumericUpDown
			|| control is IStretchableControl;
	}

	/// <summary>
	/// Inverse of the mapping at the end of UpdateChildren, applied to every child.
	/// </summary>
	private void RestoreUserIndices()
	{
		foreach( Avalonia.Controls.Control child in Children )
		{
			Avalonia.Controls.Grid.SetColumn( child, ( Avalonia.Controls.Grid.GetColumn( child ) - 1 ) / 2 );
			Avalonia.Controls.Grid.SetColumnSpan( child, ( Avalonia.Controls.Grid.GetColumnSpan( child ) + 1 ) / 2 );
			Avalonia.Controls.Grid.SetRow( child, ( Avalonia.Controls.Grid.GetRow( child ) - 1 ) / 2 );
			Avalonia.Controls.Grid.SetRowSpan( child, ( Avalonia.Controls.Grid.GetRowSpan( child ) + 1 ) / 2 );
		}
	}

	/// <summary>
	/// Sets every ISpacingDefinition row to RowSpacing in place, without rebuilding the collection.
	/// </summary>
	private void UpdateRowSpacing()
	{
		foreach(var rowDefinition in RowDefinitions.OfType<ISpacingDefinition>())
		{
			rowDefinition.Spacing = RowSpacing; 
		}
	}

	private void UpdateColumnSpacing()
	{
		foreach(var columnDefinition in ColumnDefinitions.OfType<ISpacingDefinition>())
		{
			columnDefinition.Spacing = ColumnSpacing; 
		}
	}

	private void UpdateContentHorizontalAlignment()
	{
		// Rebuilt from scratch on each change; a null or empty string leaves the list empty, which
		// turns off horizontal alignment during placement.
		_horizontalAlignments.Clear();

		if( ContentHorizontalAlignment.IsNotNullOrEmpty() )
		{
			var columnAligments = ContentHorizontalAlignment.Split( ',' );

			for( var i = 0; i < columnAligments.Length; i++ )
			{
				_horizontalAlignments.Add( Enum.TryParse<HorizontalAlignment>( columnAligments[i].Trim(), out var alignment ) ? alignment : null );
			}
		}
	}

	private void UpdateContentVerticalAlignment()
	{
		_verticalAlignments.Clear();

		if( ContentVerticalAlignment.IsNotNullOrEmpty() )
		{
			var rowAlignments = ContentVerticalAlignment.Split( ',' );

			for( var i = 0; i < rowAlignments.Length; i++ )
			{
				_verticalAlignments.Add( Enum.TryParse<VerticalAlignment>( rowAlignments[i].Trim(), out var alignment ) ? alignment : null );
			}
		}
	}

	/// <summary>
	/// Paints one band per user row from the top down, using each row's ActualHeight from the last
	/// arrange.
	/// </summary>
	private void RenderRows(DrawingContext context)
	{
		Rendering?.Invoke( context ); 

		var rows = UserRowDefinitions.ToList();

		if( rows.Count == 0 || (OddRowFill == null && EvenRowFill == null && HeaderRowIsEnabled && HeaderRowFill == null) )
		{
			return;
		}

		// With Padding.Top 4, RowSpacing 6 and three 20-pixel rows: with FillRowSpacing, the bands
		// run 0–27 and 27–53, and the last starts at 53 with height 23 plus Padding.Bottom;
		// without it, the bands are 4–24, 30–50 and 56–76.
		double y = 0d, g = 0d;

		var firstRow = HeaderRowIsEnabled ? 1 : 0;

		for( int r = 0; r < rows.Count; r++ )
		{
			g = rows[ r ].ActualHeight;

			if( r == 0 ) // 1st row
			{
				if( _fillRowSpacing )
				{
					g += RowSpacing / 2 + Padding.Top;
				}
				else
				{
					y = Padding.Top;
				}
			}
			else if( r == rows.Count - 1 ) // last row
			{
				if( _fillRowSpacing )
				{
					g += RowSpacing / 2 + Padding.Bottom; 
				}
			}
			else if( _fillRowSpacing )
			{
				g += RowSpacing; 
			}

			// The first row after the header always uses EvenRowFill: with a header, row 1 gives
			// (1 + 1) % 2 = 0; without one, row 0 gives 0.
			IBrush? fill = ( r == 0 && HeaderRowIsEnabled ) ? HeaderRowFill : ( ( r + firstRow ) % 2 == 0 ? EvenRowFill : OddRowFill );
			
			if( fill != null )
			{
				context.FillRectangle( fill, new(0, y, Bounds.Width, g) );
			}

			y += g;

			if( !_fillRowSpacing )
			{
				y += RowSpacing;
			}
		}
	}
}
