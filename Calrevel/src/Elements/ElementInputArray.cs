using FENVAVEL.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.Common;
using Calrevel.Extensions;
using Calrevel.Peripherals.Routers;
using Calrevel.SystemManager;

namespace Calrevel.Elements
{
    /// <summary>
    /// Show element that drives NumLayers consecutive layers from StartLayer, each with its own
    /// content and keyframe keyed by a zero-based index.
    /// </summary>
    [Serializable]
    public class ElementInputArray : ElementBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ElementInputArray() : base( ElementType.InputArray ) { }
        /// <summary>
        /// ElementInputArray copy constructor
        /// </summary>
        /// <param name="copyFrom"></param>
        public ElementInputArray( ElementBase copyFrom ) : base( ElementType.InputArray )
        {
            // Type is set again after CopyFrom so the copy stays an InputArray whatever element
            // was copied.
            CopyFrom( copyFrom );

            this.Type = ElementType.InputArray;
        }

        /// <summary>
        /// Runs the ElementInputArray on the specified pixel space
        /// </summary>
        /// <param name="sys"></param>
        /// <param name="masterLayer"></param>
        /// <param name="scriptID"></param>
        /// <param name="cueOffset"></param>
        public override void Run( SystemMgr sys, LayerBase masterLayer, int scriptID, int cueOffset )
        {
            this.sys = sys;

            //  Either all layers or no layers run based on masterLayer assignment
            if ( Disabled || masterLayer == null || masterLayer.LayerID != this.StartLayer )
            {
                // Zero timeout only polls the handle, so an early return never blocks.
                this.WaitHandle?.WaitOne( 0 );
                return;
            }

            // The element's own rates are used when it overrides global settings or when global
            // element settings are off.
            var mixOnRate = MixOnRate;
            var mixOffRate = MixOffRate;
            if ( !OverrideGlobalSettings )
            {
                if ( sys.FrameConfiguration.EnableElementsGlobalSettings )
                {
                    mixOnRate = sys.FrameConfiguration.ElementsGlobalMixOnRate;
                    mixOffRate = sys.FrameConfiguration.ElementsGlobalMixOffRate;
                }
            }

            //  Get the main pixel space
            var isPreview = masterLayer.IsPreviewLayer || sys.PreviewOnlyScriptingEnabled;
            var mainPixelSpace = ( isPreview ? sys.GetPreviewPixelSpace( this.PixelSpaceID ) : sys.GetPixelSpace( this.PixelSpaceID ) );
            var previewPixelSpace = sys.GetPreviewPixelSpace( this.PixelSpaceID );

            // Cue 0 builds the look on preview, and later cues act on the main pixel space.
            var keyframePixelSpace = ( cueOffset == 0 ? previewPixelSpace : mainPixelSpace );
            if ( mainPixelSpace == null )
            {
                this.WaitHandle?.WaitOne( 0 );
                return;
            }

            var layers = new List<LayerBase>();
            var keyframes = new List<KeyFrame>();
            var contentDatas = new List<ContentData>();

            //  Set the base Elements KeyFrame
            var numLayers = sys.GetLayerCount();
            for ( int l = 0; l < this.NumLayers; l++ )
            {
                var layerId = l + this.StartLayer;
                // Layer ids only grow from here, so every remaining index would also be out of
                // range.
                if ( layerId >= numLayers )
                    break;

                var layer = sys.GetLayer( ( isPreview ? MixerBus.Preview : MixerBus.Program ), this.StartLayer + l );
                if ( layer == null )
                    continue;

                var keyFrame = GetKeyFrame( l );
                if ( keyFrame == null )
                    continue;

                var contentData = Contents[l];
                // Skip entries whose media clip isn't a known source or whose still doesn't exist.
                if ( contentData == null || ( ( contentData.Type == ContentType.Input && !sys.Sources.ContainsID( contentData.Name ) ) || ( contentData.Type == ContentType.Still && !sys.StillExists( contentData.Name ) ) ) )
                    continue;

                layers.Add( layer );
                contentDatas.Add( contentData );
                keyframes.Add( keyFrame );
            }

            //  Setup all the layers first so we have them loading before we work with the pixelspaces
            foreach ( var layer in layers )
            {
                layer.LastScript = scriptID;
                layer.LastCueOffset = cueOffset;
                layer.LastElement = this;
            }

            // Records whether content is already loaded, ignoring pixel space, so loading can be
            // skipped for layers that only need moving.
            var preSinkMatched = new List<bool>();
            for ( int i = 0; i < layers.Count; i++ )
            {
                var layer = layers[i];
                var contentData = contentDatas[i];

                var inputMatched = this.IsContentMatched( sys, cueOffset, layer, contentData );
                preSinkMatched.Add( inputMatched );

                // A layer is only reusable as is if it already sits on the target pixel space.
                var sinkMatched = ( keyframePixelSpace == layer.PixelSpace );
                inputMatched = ( sinkMatched && inputMatched );

                // Mismatched visible layers are mixed off on program but cut hidden elsewhere.
                if ( !inputMatched && layer.PixelSpace?.IsProgram == true && layer.IsVisible )
                    layer.MixOff( 60 );
                else if ( !inputMatched && layer.IsVisible )
                    layer.IsVisible = false;
            }

            if ( keyframePixelSpace == null )
            {
                this.WaitHandle?.WaitOne( 0 );
                return;
            }

            while ( layers.Any( l => l.IsMixing ) )
                //  We need the OFF transitions to finish before we can reuse the layers potentially on another pixel space
                Sleep( 16 );

            for ( int i = 0; i < layers.Count; i++ )
            {
                var layer = layers[i];
                //  Always reassign the layers based on cueoffset
                sys.AssignLayerToPixelSpace( layer.LayerID, keyframePixelSpace.Id );
                var newLayer = sys.GetLayer( keyframePixelSpace.Bus, layer.LayerID );
                if ( newLayer != null )
                    layers[i] = newLayer;
                else
                {
                    keyframes.RemoveAt( i );
                    contentDatas.RemoveAt( i );
                    preSinkMatched.RemoveAt( i );
                    layers.RemoveAt( i-- );
                }
            }

            var layersAlreadySet = new List<bool>();
            for ( int i = 0; i < layers.Count; i++ )
            {
                var layer = layers[i];

                //  Check if the layer was already set up this way
                var equalToKeyframe = layer.KeyFrame.Equals( keyframes[i] );
                // Taken after reassignment and before any keyframe is applied, so it reflects what
                // the layer already showed.
                layersAlreadySet.Add( equalToKeyframe );
            }

            var preManipulateLoadDelay = 0;
            for ( int loadeach = 0; loadeach < layers.Count; loadeach++ )
            {
                // Content already on the layer is kept, which avoids reloading it.
                if ( preSinkMatched[loadeach] )
                    continue;

                var layer = layers[loadeach];
                var content = contentDatas[loadeach];
                if ( content.Type == ContentType.Still )
                    layer.LoadStill( content.Name, true, 1000 );
                else
                {
                    {
                        // Blocks until SelectSource reports completion through its callback,
                        // polling every 16 ms.
                        var complete = false;
                        sys.SelectSource( content.Name, layer, false, false, false, true, () => { complete = true; } );
                        while ( !complete )
                            Sleep( 16 );

                        var src = sys.GetSource( content.Name );
                        // Only the longest lock delay is kept. Delays of 500 and 1200 ms give a
                        // single 1200 ms wait rather than 1700.
                        if ( !src.UseBackup || src.BackupType == SourceBackup.Source )
                            preManipulateLoadDelay = Math.Max( preManipulateLoadDelay, sys.GetInputConfig( src.InputConfigID )?.GetDelayForInputLock() ?? 0 );
                    }
                }
                layer.ApplyKeyFrame( keyframes[loadeach] );
                layer.ApplyBorderSettings( true );
            }

            if ( preManipulateLoadDelay > 0 )
                //  We have inputs that need time to lock before we can apply a keyframe with 1080p/60 settings
                Sleep( preManipulateLoadDelay );

            //  Make sure our layers are actually in the pixelspace we wanted them to, and ready
            var morphLayers = new List<(LayerBase, KeyFrame)>();
            for ( int i = 0; i < layers.Count; i++ )
            {
                var layer = layers[i];

                // Hidden layers take the keyframe directly because no transition is visible.
                if ( !layer.IsVisible )
                {
                    //  Not yet set up?
                    if ( !layersAlreadySet[i] )
                    {
                        layer.ApplyKeyFrame( keyframes[i] );
                        layer.ApplyBorderSettings( true );
                    }
                    continue;
                }

                // Non-program layers are never morphed. With preview-only scripting they fall
                // through and are morphed like program layers.
                if ( !layer.PixelSpace.IsProgram && !sys.PreviewOnlyScriptingEnabled )
                {
                    if ( layer.PixelSpace == previewPixelSpace && previewPixelSpace != null )
                    {
                        //  Not yet set up?
                        if ( !layersAlreadySet[i] )
                        {
                            layer.ApplyKeyFrame( keyframes[i] );
                            layer.ApplyBorderSettings( true );
                        }
                        continue;
                    }
                    continue;
                }

                //  Not yet set up?
                if ( !layersAlreadySet[i] )
                    //  Add the layers
                    morphLayers.Add( (layer, keyframes[i]) );
            }   

            //  Give the layers a moment to generate their input frames
            this.WaitHandle?.WaitOne( 16 );

            //  Apply our keyframes to each layer on the program bus to make sure they're up to date
            morphLayers.ForEach( m => m.Item1.MorphToKeyFrame( m.Item2, mixOnRate ) );

            for ( int i = 0; i < layers.Count; i++ )
            {
                var layer = layers[i];

                // On cue 0 the element is only staged on preview, so layers are shown without a
                // mix.
                if ( cueOffset == 0 && previewPixelSpace != null  )
                {
                    if ( !layer.IsVisible )
                        layer.IsVisible = true;
                }
                else if ( cueOffset < this.NumCues )
                {
                    // On program an already visible layer only fades its transparency. For
                    // example, a layer at 1.0 with keyframe transparency 0.5 gets MixTo rather
                    // than MixOn.
                    if ( keyframePixelSpace.IsProgram )
                    {
                        //  If the layer is already visible then just transition any layer settings
                        if ( !layer.IsVisible )
                            layer.MixOn( mixOnRate );
                        else if ( layer.Transparency != keyframes[i].Transparency )
                            layer.MixTo( mixOnRate, keyframes[i].Transparency );
                    }
                    else
                        layer.IsVisible = true;
                }
                else if ( cueOffset >= this.NumCues )
                {
                    if ( keyframePixelSpace.IsPreview && cueOffset == this.NumCues )
                    {
                        //  Clear speficially only a PVW element, with no program counterpart
                        if ( !layer.IsVisible )
                            layer.IsVisible = true;
                        continue;
                    }
                    if ( layer.IsVisible )
                    {
                        if ( keyframePixelSpace.IsProgram )
                            layer.MixOff( mixOffRate );
                        else
                            layer.IsVisible = false;
                    }
                    // Detaching the layer stops UpdateElementKeyFrame from writing later layer
                    // changes back into this element.
                    layer.LastElement = null;
                    layer.LastCueOffset = -1;
                }
            }
        }

        /// <summary>
        /// True when the layer already holds this content: the named still, or the current source
        /// with a valid router patch on the bus the cue uses.
        /// </summary>
        bool IsContentMatched( SystemMgr sys, int cueOffset, LayerBase layer, ContentData content )
        {
            if ( content.Type == ContentType.Still )
                return layer.IsStillNameLoaded( content.Name );

            // GetSource is used without a null check, so the content name must resolve to a
            // source.
            var source = sys.GetSource( content.Name );

            //  Not loaded or not the current content
            if ( layer.IsStillLoaded || layer.CurrentSource != source.Name )
                return false;

            // Cue 0 and preview-only scripting use the preview bus patch, and later cues use
            // program.
            var bus = ( cueOffset == 0 || sys.PreviewOnlyScriptingEnabled ? MixerBus.Preview : MixerBus.Program );

            //  Directly loaded inputs don't use patching
            if ( !source.DirectToLayer && !RouterPatchHelper.SourcePatchIsValid( sys, bus, layer.LayerID ) )
                return false;

            return true;
        }

        /// <summary>
        /// IsValid returns a boolean if the current element is valid for the sys object type
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        public override bool IsValid( ISystemManager sys )
        {
            this.sys = sys;
            
            if ( sys == null )
                return false;

            var numLayers = sys.GetLayerCount();

            //  Return false if we're trying to load layers that are past the screen limits
            if ( ( this.StartLayer + this.NumLayers ) > numLayers )
                return false;

            // Each index 0..NumLayers-1 needs both a keyframe and a content entry.
            for ( int i = 0; i < this.NumLayers; i++ )
            {
                if ( !this.KeyFrames.ContainsKey( i ) )
                    return false;

                if ( !this.Contents.ContainsKey( i ) )
                    return false;
            }

            return true;
        }

        /// <summary>
        /// ForceValid tries to fix any missing layer data
        /// </summary>
        /// <param name="sys"></param>
        public override void ForceValid( ISystemManager sys )
        {
            base.ForceValid( sys );

            // The fallback content is entry 0 if its source exists, otherwise the first system
            // source.
            var content = this.Contents.ContainsKey( 0 ) ? this.Contents[0] : new ContentData( ContentType.Input, string.Empty );
            if ( string.IsNullOrEmpty( content?.Name ) || sys.GetSource( content.Name ) == null )
            {
                var source = sys.GetSourceByIndex( 0 );
                if ( source != null )
                    content = new ContentData( ContentType.Input, source.Name );
                else
                    return;
            }

            for ( int i = 0; i < this.NumLayers; i++ )
            {
                if ( !this.KeyFrames.ContainsKey( i ) ) 
                    this.KeyFrames.Add( i, new KeyFrame() );

                if ( this.Contents.ContainsKey( i ) )
                {
                    // Any entry whose name isn't found as a source, stills included, is replaced
                    // with the fallback.
                    if ( sys.GetSource( this.Contents[i]?.Name ) == null )
                    {
                        this.Contents.Remove( i );
                        this.Contents.Add( i, content );
                    }
                }
                else
                {
                    this.Contents.Add( i, content );
                }
            }
        }

        /// <summary>
        /// When live updates are enabled then this method will check to update an active array element
        /// </summary>
        /// <param name="sys"></param>
        /// <param name="layer"></param>
        /// <param name="keyframe"></param>
        public override void UpdateElementKeyFrame( SystemMgr sys, LayerBase layer, KeyFrame keyframe )
        {
            if ( sys == null || layer == null || keyframe == null || layer.LastElement != this || sys.LiveUpdatesTemporaryDisabled )
                return;

            if ( !sys.LiveUpdatesEnabled )
                return;

            // Index is relative to the array. For example, layer 7 with StartLayer 5 updates entry
            // 2.
            var index = layer.LayerID - this.StartLayer;

            //  Update our keyframe according to the layer data
            if ( !this.KeyFrames.ContainsKey( index ) )
                this.KeyFrames.Add( index, keyframe.Clone() );
            else
                this.KeyFrames[index].CopyFrom( keyframe );
        }

        public override void CopyFrom( ElementBase e )
        {
            base.CopyFrom( e );
        }

        public override ElementBase Clone()
        {
            return new ElementInputArray( this );
        }
    }
}
