using Avalonia.Logging;
using Avalonia.Utilities;
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FENVAVEL.Echo.View;

/// <summary>
/// Forwards Avalonia log events into a TraceQueue, filtered by a minimum level and an optional set
/// of areas, and formats each message template into a single line.
/// </summary>
public class AvaloniaLogSink : ILogSink
{
    private readonly LogEventLevel _level;
    private readonly IList<string> _areas;
    /// <summary>
    /// Replaced in the constructor, so this initial queue is never used for logging.
    /// </summary>
    private TraceQueue _traceQueue = new TraceQueue("AvaloniaUI");

    public AvaloniaLogSink(string name, LogEventLevel minimumLevel, IList<string> areas = null)
    {
        // An empty or null name gives the plain "AvaloniaUI" queue; otherwise the name prefixes
        // it, e.g. "Main" gives "Main-AvaloniaUI".
        _traceQueue = new TraceQueue(string.IsNullOrEmpty(name) ? "AvaloniaUI" : name + "-AvaloniaUI");
        _level = minimumLevel;
        // An empty list is stored as null so that IsEnabled treats it the same as "all areas".
        _areas = areas != null && areas.Count > 0 ? areas : null;
    }

    /// <summary>
    /// Determines whether the sink is enabled.
    /// </summary>
    /// <param name="level">The event level.</param>
    /// <param name="area">The event area.</param>
    /// <returns>True if the sink is enabled.</returns>
    public bool IsEnabled(LogEventLevel level, string area)
    {
        // When _areas is null the comparison is null != false, which is true, so every area
        // passes; otherwise only listed areas pass.
        return level >= _level && _areas?.Contains(area) != false;
    }

    /// <summary>
    /// Logs an event.
    /// </summary>
    /// <param name="level">The event level.</param>
    /// <param name="area">The event area.</param>
    /// <param name="source">The value that is the source of the event.</param>
    /// <param name="messageTemplate">
    /// A message template describing the event. May contain named properties.
    /// </param>
    public void Log(LogEventLevel level, string area, object source, string messageTemplate)
    {
        if (IsEnabled(level, area))
            _traceQueue.Log(GetLogLevel(level), Format<object, object, object>(area, messageTemplate, source));
    }

    /// <summary>
    /// Logs an event with a property value.
    /// </summary>
    /// <typeparam name="T0">The type of the property value.</typeparam>
    /// <param name="level">The event level.</param>
    /// <param name="area">The event area.</param>
    /// <param name="source">The value that is the source of the event.</param>
    /// <param name="messageTemplate">
    /// A message template describing the event. May contain named properties.
    /// </param>
    /// <param name="propertyValue0">The property value.</param>
    public void Log<T0>(
		LogEventLevel level,
		string area,
		object source,
		string messageTemplate,
		T0 propertyValue0)
    {
        if (IsEnabled(level, area))
            _traceQueue.Log(GetLogLevel(level), Format<T0, object, object>(area, messageTemplate, source, propertyValue0));
    }
    
    /// <summary>
    /// Logs an event with two property values.
    /// </summary>
    /// <typeparam name="T0">The type of the first property value.</typeparam>
    /// <typeparam name="T1">The type of the second property value.</typeparam>
    /// <param name="level">The event level.</param>
    /// <param name="area">The event area.</param>
    /// <param name="source">The value that is the source of the event.</param>
    /// <param name="messageTemplate">
    /// A message template describing the event. May contain named properties.
    /// </param>
    /// <param name="propertyValue0">The first property value.</param>
    /// <param name="propertyValue1">The second property value.</param>
    public void Log<T0, T1>(
		LogEventLevel level,
		string area,
		object source,
		string messageTemplate,
		T0 propertyValue0,
		T1 propertyValue1)
    {
        if (IsEnabled(level, area))
            _traceQueue.Log(GetLogLevel(level), Format<T0, T1, object>(area, messageTemplate, source, propertyValue0, propertyValue1));
    }

    /// <summary>
    /// Logs an event with three property values.
    /// </summary>
    /// <typeparam name="T0">The type of the first property value.</typeparam>
    /// <typeparam name="T1">The type of the second property value.</typeparam>
    /// <typeparam name="T2">The type of the third property value.</typeparam>
    /// <param name="level">The event level.</param>
    /// <param name="area">The event area.</param>
    /// <param name="source">The value that is the source of the event.</param>
    /// <param name="messageTemplate">
    /// A message template describing the event. May contain named properties.
    /// </param>
    /// <param name="propertyValue0">The first property value.</param>
    /// <param name="propertyValue1">The second property value.</param>
    /// <param name="propertyValue2">The third property value.</param>
    public void Log<T0, T1, T2>(
		LogEventLevel level,
		string area,
		object source,
		string messageTemplate,
		T0 propertyValue0,
		T1 propertyValue1,
		T2 propertyValue2)
    {
        if (IsEnabled(level, area))
            _traceQueue.Log(GetLogLevel(level), Format(area, messageTemplate, source, propertyValue0, propertyValue1, propertyValue2));
    }

    /// <summary>
    /// Logs an event with multiple property values.
    /// </summary>
    /// <param name="level">The event level.</param>
    /// <param name="area">The event area.</param>
    /// <param name="source">The value that is the source of the event.</param>
    /// <param name="messageTemplate">
    /// A message template describing the event. May contain named properties.
    /// </param>
    /// <param name="propertyValues">The property values.</param>
    public void Log(
		LogEventLevel level,
		string area,
		object source,
		string messageTemplate,
		params object[] propertyValues)
    {
        if (IsEnabled(level, area))
            _traceQueue.Log(GetLogLevel(level), Format(area, messageTemplate, source, propertyValues));
    }

    /// <summary>
    /// Fills each named placeholder positionally with v0, v1, v2 in order of appearance, quoted; a
    /// fourth or later placeholder prints as empty quotes. Example: "[Binding] Error in '{Path}'"
    /// with v0 = "Name" gives "[Binding] Error in ''Name''".
    /// </summary>
    private static string Format<T0, T1, T2>(string area, string template, object source, T0 v0 = default, T1 v1 = default, T2 v2 = default)
    {
        var result = new StringBuilder(template.Length);
        var reader = new CharacterReader(template.AsSpan());
        var index = 0;

        result.Append('[');
        result.Append(area);
        result.Append("] ");

        while (!reader.End)
        {
            var c = reader.Take();

            if (c == '{')
            {
                // "{{" is an escaped brace and emits a single '{'; any other '{' starts a
                // placeholder.
                if (reader.Peek != '{')
                {
                    result.Append('\'');
                    // The placeholder name is ignored; only its position picks the value.
                    result.Append(index++ switch { 0 => (object)v0, 1 => v1, 2 => v2, _ => null });
                    result.Append('\'');
                    // Skips the placeholder name and then consumes the closing '}'. An
                    // unterminated placeholder runs to the end of the template.
                    reader.TakeUntil('}');
                    reader.Take();
                }
                else
                {
                    result.Append('{');
                    reader.Take();
                }
            }
            else
            {
                result.Append(c);
            }
        }

        // Appends the source type name and hash code so that events from different instances can
        // be told apart, e.g. " (Button #12345)".
        if(source != null)
        {
            result.Append(" (");
            result.Append(source.GetType().Name);
            result.Append(" #");
            result.Append(source.GetHashCode());
            result.Append(')');
        }

        return result.ToString();
    }

    /// <summary>
    /// The params variant fills placeholders from the array in order; placeholders beyond the array
    /// length print as empty quotes. This variant puts no space after "]" and none before "(".
    /// </summary>
    private static string Format(string area, string template, object source, object[] v)
    {
        var result = new StringBuilder(template.Length);
        var reader = new CharacterReader(template.AsSpan());
        var index = 0;

        result.Append('[');
        result.Append(area);
        result.Append(']');

        while (!reader.End)
        {
            var c = reader.Take();

            if (c == '{')
            {
                if (reader.Peek != '{')
                {
                    result.Append('\'');
                    // The index only advances while values remain, so a short array never reads
                    // past its end.
                    result.Append(index < v.Length ? v[index++] : null);
                    result.Append('\'');
                    reader.TakeUntil('}');
                    reader.Take();
                }
                else
                {
                    result.Append('{');
                    reader.Take();
                }
            }
            else
            {
                result.Append(c);
            }
        }

        if (source != null)
        {
            result.Append('(');
            result.Append(source.GetType().Name);
            result.Append(" #");
            result.Append(source.GetHashCode());
            result.Append(')');
        }

        return result.ToString();
    }

    /// <summary>
    /// Any level not listed falls back to Trace, so unknown levels are still logged rather than
    /// dropped.
    /// </summary>
    private static LogLevel GetLogLevel(LogEventLevel level)
    {
        switch (level)
        {
            case LogEventLevel.Verbose:
                return LogLevel.Trace;
            case LogEventLevel.Debug:
                return LogLevel.Debug;
            case LogEventLevel.Information:
                return LogLevel.Information;
            case LogEventLevel.Warning:
                return LogLevel.Warning;
            case LogEventLevel.Error:
                return LogLevel.Error;
            case LogEventLevel.Fatal:
                return LogLevel.Fatal;
            default:
                return LogLevel.Trace;
        }
    }
}
