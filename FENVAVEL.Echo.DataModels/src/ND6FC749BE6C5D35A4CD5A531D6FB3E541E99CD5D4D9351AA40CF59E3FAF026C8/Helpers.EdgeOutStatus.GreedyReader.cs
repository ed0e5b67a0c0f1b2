/*
 * Reads an EdgeOutStatus table out of a FlatBuffer input buffer and turns it into an in-memory,
 * read-only object, taking every field out as soon as the object is built. The constructor parses
 * the table's vtable once at the given offset. It then calls one static reader per field index, 0
 * through 86, passing each the same buffer, offset, vtable accessor and remaining depth, and
 * stores each result in its own __indexNValue field. Once every field is set, it runs
 * OnFlatSharpDeserialized with the shared static context. The property overrides only return those
 * stored values, casting to enum types where needed, and every setter throws, so the object keeps
 * no link to the buffer and cannot be changed through its properties. Warning CS9191 is turned off
 * for the whole file and turned back on after the namespace closes.
 */
#pragma warning disable CS9191
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    using global::System;
    using global::System.Linq;
    using global::FlatSharp;
    using global::FlatSharp.Attributes;

    internal static partial class Helpers
    {
        
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOutStatus, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// AggressiveInlining asks the JIT to inline this constructor where it is called.
            /// SetsRequiredMembers tells the C# compiler that this constructor sets every required
            /// member of the EdgeOutStatus base, so creating a reader needs no object initializer.
            /// The base constructor receives the same static __CtorContext that
            /// DeserializationContext reports later, so the object is tied to a single context from
            /// the start.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembersAttribute]
            public tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.__CtorContext)
            {
                // Declared without a value because Create fills it through the out parameter. It
                // holds the parsed vtable of the table that starts at offset.
                FlatSharp.Internal.VTableGeneric vtableAccessor;
                // Parses the vtable once and passes the same accessor to all 87 field readers
                // below, so no reader has to find the vtable again. This call must come before any
                // ReadIndexNValue call, since each of them takes the accessor as an argument. If
                // Create throws, construction stops before any field is read.
                FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out vtableAccessor);

                // Field index 0 backs Flags. Every read in this block gets the same four
                // arguments, and remainingDepth is passed on unchanged, because the constructor
                // never lowers it itself. If any reader throws, the constructor stops at that
                // point: no object is returned, and OnFlatSharpDeserialized never runs.
                this.__index0Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex0Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index1Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex1Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 2 backs EVideoMode. Its getter casts this stored value to VideoMode on
                // every read, while the values at index 0 and 1 are returned without a cast.
                this.__index2Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex2Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index3Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex3Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index4Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex4Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index5Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex5Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 6 backs EExactFrameRate, which the getter returns as a float with no
                // conversion.
                this.__index6Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex6Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index7Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex7Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index8Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex8Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index9Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex9Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 10 backs EClock, a uint returned exactly as stored.
                this.__index10Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex10Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index11Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex11Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index12Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex12Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index13Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex13Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 14 begins the V-prefixed width, height and format fields that sit beside
                // the E-prefixed ones read at indices 3 to 10.
                this.__index14Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex14Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index15Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex15Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index16Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex16Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index17Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex17Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index18Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex18Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index19Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex19Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index20Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex20Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index21Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex21Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index22Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex22Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index23Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex23Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index24Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex24Value(buffer, offset, vtableAccessor, remainingDepth);
                // Indices 25 through 28 back four uint counters. Each is kept as read, and the
                // properties compute nothing from them.
                this.__index25Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex25Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index26Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex26Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index27Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex27Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index28Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex28Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index29Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex29Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index30Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex30Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 31 is the only field here whose property exposes a collection, an IList of
                // ThumbnailCompositeStatus. Because the read happens in the constructor, the
                // object keeps whatever list the reader returns from this point on, and
                // MThumbnailCompositesStatus returns that same instance on every get.
                this.__index31Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex31Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 32 begins the VChId, VChEn and VPktBufferSize group. Later in the
                // constructor, indices 62 to 64 back the matching A-prefixed fields with the same
                // byte, byte and ushort types.
                this.__index32Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex32Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index33Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex33Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index34Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex34Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index35Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex35Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index36Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex36Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index37Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex37Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index38Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex38Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 39 backs VEstimatedLinkSkewInNs, a uint. The neighbouring link counters at
                // indices 40 to 45 are ushort values.
                this.__index39Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex39Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index40Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex40Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index41Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex41Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index42Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex42Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index43Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex43Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index44Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex44Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index45Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex45Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index46Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex46Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index47Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex47Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index48Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex48Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index49Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex49Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index50Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex50Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index51Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex51Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index52Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex52Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index53Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex53Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index54Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex54Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index55Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex55Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index56Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex56Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index57Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex57Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index58Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex58Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index59Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex59Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index60Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex60Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 61 backs AFailsafeChOutPacketCount, the first of the A-prefixed fields. It
                // is a uint, like its V-prefixed counterpart at index 25.
                this.__index61Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex61Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index62Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex62Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index63Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex63Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index64Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex64Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index65Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex65Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index66Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex66Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index67Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex67Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index68Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex68Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index69Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex69Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index70Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex70Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 71 backs ALink1LatePacketsDetected, the highest index that this class
                // exposes through a property override.
                this.__index71Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex71Value(buffer, offset, vtableAccessor, remainingDepth);
                // Indices 72 through 86 are read and stored the same way as the earlier ones, even
                // though no property in this class returns them, so each object pays the cost of
                // reading them at construction.
                this.__index72Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex72Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index73Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex73Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index74Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex74Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index75Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex75Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index76Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex76Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index77Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex77Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index78Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex78Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index79Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex79Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index80Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex80Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index81Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex81Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index82Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex82Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index83Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex83Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index84Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex84Value(buffer, offset, vtableAccessor, remainingDepth);
                this.__index85Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex85Value(buffer, offset, vtableAccessor, remainingDepth);
                // Index 86 is the last read. Once this assignment finishes, every __indexNValue
                // field holds the value it keeps for the life of the object, since no code here
                // assigns these fields again.
                this.__index86Value = FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.ReadIndex86Value(buffer, offset, vtableAccessor, remainingDepth);

                // Runs only after all 87 assignments, so whatever this hook does sees a fully
                // populated object. It receives the same static __CtorContext that was passed to
                // the base constructor.
                OnFlatSharpDeserialized(Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.__CtorContext);
            }

            /// <summary>
            /// Reports the table type EdgeOutStatus rather than this nested generic reader class.
            /// Code that looks up the deserialized object by its table type therefore sees the base
            /// type, not the runtime type.
            /// </summary>
            System.Type FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.EdgeOutStatus);
            /// <summary>
            /// Returns the shared static __CtorContext, which is the same object given to the base
            /// constructor and to OnFlatSharpDeserialized, so all three see one context.
            /// </summary>
            FlatBufferDeserializationContext FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>.__CtorContext;
            /// <summary>
            /// Returns null because every value was copied out during construction and no buffer
            /// reference is kept. Callers cannot reach the source bytes through this object.
            /// </summary>
            IInputBuffer FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// False because there is no kept buffer to copy from. Serializing this object again
            /// must write each field instead of copying the original table bytes.
            /// </summary>
            bool FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            /// <summary>
            /// Flags is returned as stored, with no cast. As with every property in this class, the
            /// setter calls FSThrow.NotMutable instead of storing the value. Any assignment throws,
            /// even one made through an EdgeOutStatus reference, and the field keeps its read
            /// value.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags Flags { get => this.__index0Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// ChId is a byte returned directly. Its setter throws like all the others, so the
            /// value cannot be corrected after reading.
            /// </summary>
            public override byte ChId { get => this.__index1Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// C# does not range-check a cast to an enum type. If the stored value matches no named
            /// VideoMode member, it passes through as an unnamed value, so callers switching on it
            /// need a default case.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode EVideoMode { get => (global::FENVAVEL.Echo.DataModels.VideoMode)this.__index2Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort EWidth { get => this.__index3Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort EHeight { get => this.__index4Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// EDepth and VDepth (index 16) share the BitDepth enum but come from separate stored
            /// fields, so the two can differ on the same object.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth { get => (global::FENVAVEL.Echo.DataModels.BitDepth)this.__index5Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// EExactFrameRate is a float kept exactly as read. Equality checks against exact rates
            /// may fail on very small differences in the stored value.
            /// </summary>
            public override float EExactFrameRate { get => this.__index6Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// EColorspace, EChroma and EInterlaceMode cast indices 7, 8 and 9 to their enums on
            /// every get. Like every enum cast here, none of them validates the value.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace { get => (global::FENVAVEL.Echo.DataModels.Colorspace)this.__index7Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma { get => (global::FENVAVEL.Echo.DataModels.Chroma)this.__index8Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode { get => (global::FENVAVEL.Echo.DataModels.InterlaceMode)this.__index9Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// EClock is a plain uint, and the property does no unit conversion.
            /// </summary>
            public override uint EClock { get => this.__index10Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// EaSampleRate and ASampleRate (index 21) both use SampleRate, and EaSampleMode and
            /// ASampleMode (index 23) both use SampleMode, each pair from separate stored fields.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate EaSampleRate { get => (global::FENVAVEL.Echo.DataModels.SampleRate)this.__index11Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.SampleMode EaSampleMode { get => (global::FENVAVEL.Echo.DataModels.SampleMode)this.__index12Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// EaNumChannels is a byte, so the largest value it can report is 255.
            /// </summary>
            public override byte EaNumChannels { get => this.__index13Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VWidth and VHeight are ushort, giving a range of 0 to 65535 per dimension.
            /// </summary>
            public override ushort VWidth { get => this.__index14Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VHeight { get => this.__index15Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth { get => (global::FENVAVEL.Echo.DataModels.BitDepth)this.__index16Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VExactFrameRate is a float from index 17, kept apart from EExactFrameRate at index
            /// 6.
            /// </summary>
            public override float VExactFrameRate { get => this.__index17Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace { get => (global::FENVAVEL.Echo.DataModels.Colorspace)this.__index18Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma { get => (global::FENVAVEL.Echo.DataModels.Chroma)this.__index19Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode { get => (global::FENVAVEL.Echo.DataModels.InterlaceMode)this.__index20Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate { get => (global::FENVAVEL.Echo.DataModels.SampleRate)this.__index21Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// APacketTime casts index 22 to PacketTime without any check, following the same rule
            /// as every enum property here.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime { get => (global::FENVAVEL.Echo.DataModels.PacketTime)this.__index22Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode { get => (global::FENVAVEL.Echo.DataModels.SampleMode)this.__index23Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// ANumChannels is a byte, the same type as EaNumChannels.
            /// </summary>
            public override byte ANumChannels { get => this.__index24Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VFailsafeChOutPacketCount and the three counters after it are uint, so each can
            /// report up to 4294967295. The getters return each value as read, without comparing it
            /// to other fields.
            /// </summary>
            public override uint VFailsafeChOutPacketCount { get => this.__index25Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override uint VUnpackerOutPacketCount { get => this.__index26Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override uint VUnpackerDroppedCount { get => this.__index27Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override uint VUnpackerSeqNumErrorCount { get => this.__index28Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// TWidth and THeight are ushort values from indices 29 and 30.
            /// </summary>
            public override ushort TWidth { get => this.__index29Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort THeight { get => this.__index30Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// The setter only stops the list from being replaced. Whether its elements can change
            /// depends on the list object that the index-31 reader produced.
            /// </summary>
            public override System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> MThumbnailCompositesStatus { get => this.__index31Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VChId and VChEn are single bytes. Nothing in this class checks or interprets them.
            /// </summary>
            public override byte VChId { get => this.__index32Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte VChEn { get => this.__index33Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VPktBufferSize { get => this.__index34Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// The four VLink byte fields at indices 35 to 38 are returned as raw bytes rather than
            /// bool. A caller testing them must decide how to treat values other than 0 and 1.
            /// </summary>
            public override byte VLink1StreamDetected { get => this.__index35Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte VLink0StreamDetected { get => this.__index36Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte VLinkSkewIsValid { get => this.__index37Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte VLink1IsAheadOfLink0 { get => this.__index38Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VEstimatedLinkSkewInNs is unsigned, so it cannot hold a negative skew. Which link
            /// leads is reported separately through VLink1IsAheadOfLink0.
            /// </summary>
            public override uint VEstimatedLinkSkewInNs { get => this.__index39Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// The link counters from here to index 45 are ushort, so each reports at most 65535.
            /// </summary>
            public override ushort VLink0LatePacketsDetected { get => this.__index40Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VLink1LatePacketsDetected { get => this.__index41Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VLink0MissingOrOutOfOrderPackets { get => this.__index42Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VLink1MissingOrOutOfOrderPackets { get => this.__index43Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VLink0LossOfLinkDetected { get => this.__index44Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VLink1LossOfLinkDetected { get => this.__index45Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VFrameRepeatCount through VExpectedFrameSizePacketCount are ushort values from
            /// indices 46 to 50.
            /// </summary>
            public override ushort VFrameRepeatCount { get => this.__index46Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VFrameSkipCount { get => this.__index47Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VFrameWDResetSwitchStreamsCount { get => this.__index48Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VFrameReadSeqNumOutofOrderErrorCount { get => this.__index49Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VExpectedFrameSizePacketCount { get => this.__index50Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VWriteFrameCount is a uint, while the partial and oversize write counts next to it
            /// are ushort, giving the totals a wider range.
            /// </summary>
            public override uint VWriteFrameCount { get => this.__index51Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VWritePartialFramesCount { get => this.__index52Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VWriteOversizeFramesCount { get => this.__index53Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VReadFramesCount is a uint like VWriteFrameCount, and its partial and oversize
            /// counterparts at indices 55 and 56 are ushort.
            /// </summary>
            public override uint VReadFramesCount { get => this.__index54Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VReadPartialFramesCount { get => this.__index55Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VReadOversizeFramesCount { get => this.__index56Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VWriteDroppedPacketsFrameCount and VReadOversizePacketsCount come from indices 57
            /// and 58 and are returned unchanged.
            /// </summary>
            public override ushort VWriteDroppedPacketsFrameCount { get => this.__index57Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VReadOversizePacketsCount { get => this.__index58Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort VFrameRepeatBlankCount { get => this.__index59Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VVideoForcedTimingCount is a byte, so it reports at most 255.
            /// </summary>
            public override byte VVideoForcedTimingCount { get => this.__index60Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// AFailsafeChOutPacketCount is a uint from index 61, matching the type of
            /// VFailsafeChOutPacketCount.
            /// </summary>
            public override uint AFailsafeChOutPacketCount { get => this.__index61Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte AChId { get => this.__index62Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// AChEn and APktBufferSize mirror VChEn and VPktBufferSize in type but are read from
            /// their own indices, 63 and 64.
            /// </summary>
            public override byte AChEn { get => this.__index63Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort APktBufferSize { get => this.__index64Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// The A-prefixed link bytes at indices 65 to 68 mirror the V-prefixed ones at 35 to 38
            /// and are also returned as raw bytes.
            /// </summary>
            public override byte ALink1StreamDetected { get => this.__index65Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte ALink0StreamDetected { get => this.__index66Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte ALinkSkewIsValid { get => this.__index67Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte ALink1IsAheadOfLink0 { get => this.__index68Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// AEstimatedLinkSkewInNs is unsigned, like its V-prefixed counterpart, and
            /// ALink1IsAheadOfLink0 gives the direction of the skew.
            /// </summary>
            public override uint AEstimatedLinkSkewInNs { get => this.__index69Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort ALink0LatePacketsDetected { get => this.__index70Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// ALink1LatePacketsDetected comes from index 71, the last stored value that this class
            /// returns through a property. Its setter throws like every other setter.
            /// </summary>
            public override ushort ALink1LatePacketsDetected { get => this.__index71Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
        }

    }

}
#pragma warning restore CS9191
