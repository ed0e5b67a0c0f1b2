/*
 * Builds three fixed lookup tables once, in the static constructor, and publishes them through
 * read-only properties. The first table maps a hardware model plus a ushort to the ordered list of
 * logical types and port ids that model carries. The other two tables map each logical type to its
 * config types and to its status types, each paired with a byte. Every logical type named in any
 * model list has an entry in both the config and the status tables, so looking up a model's
 * entries there by indexer does not throw, though some lists are empty.
 */
using FENVAVEL.Data;
using System.Collections.Generic;

namespace FENVAVEL.Echo.Discovery
{
    /// <summary>
    /// A static class has no instances, so all state lives in the three static fields, which are
    /// filled before any property is first read.
    /// </summary>
    public static class ModelInfo
    {
        /// <summary>
        /// The runtime runs this constructor once, before the first access to any member. Each Add
        /// throws on a duplicate key, and that would surface as a TypeInitializationException on
        /// every later access to the class.
        /// </summary>
        static ModelInfo()
        {
            // Filled as a mutable Dictionary and then exposed only as IReadOnlyDictionary. Every
            // key added here uses 1 as its ushort component, so a lookup with any other ushort is
            // a miss.
            var modelToLogicalTypesBuilder = new Dictionary<(HardwareModel, ushort), IReadOnlyList<(LogicalType, byte)>>();
            // Port ids restart at 0 for each logical type, so a (type, port) pair is unique within
            // one model. This list has 21 entries: USB 1, Light 4, Laser2 4, UVLED 4, Shutter 1,
            // Stage 4, BLEEPBank 2, RobotArm 1.
            modelToLogicalTypesBuilder.Add((HardwareModel.Threaded_USB, 1), (new(LogicalType, byte)[] {
                (LogicalType.USB, 0),
                (LogicalType.Light, 0),
                (LogicalType.Light, 1),
                (LogicalType.Light, 2),
                (LogicalType.Light, 3),
                (LogicalType.Laser2, 0),
                (LogicalType.Laser2, 1),
                (LogicalType.Laser2, 2),
                (LogicalType.Laser2, 3),
                (LogicalType.UVLED, 0),
                (LogicalType.UVLED, 1),
                (LogicalType.UVLED, 2),
                (LogicalType.UVLED, 3),
                (LogicalType.Shutter, 0),
                (LogicalType.Stage, 0),
                (LogicalType.Stage, 1),
                (LogicalType.Stage, 2),
                (LogicalType.Stage, 3),
                (LogicalType.BLEEPBank, 0),
                (LogicalType.BLEEPBank, 1),
                (LogicalType.RobotArm, 0),
            }));
            // 23 entries. SampleHolder and UVLED each run from port 0 to 7, and there is no
            // Shutter or RobotArm entry.
            modelToLogicalTypesBuilder.Add((HardwareModel.USB_Controller, 1), (new(LogicalType, byte)[] {
                (LogicalType.USB, 0),
                (LogicalType.SampleHolder, 0),
                (LogicalType.SampleHolder, 1),
                (LogicalType.SampleHolder, 2),
                (LogicalType.SampleHolder, 3),
                (LogicalType.SampleHolder, 4),
                (LogicalType.SampleHolder, 5),
                (LogicalType.SampleHolder, 6),
                (LogicalType.SampleHolder, 7),
                (LogicalType.UVLED, 0),
                (LogicalType.UVLED, 1),
                (LogicalType.UVLED, 2),
                (LogicalType.UVLED, 3),
                (LogicalType.UVLED, 4),
                (LogicalType.UVLED, 5),
                (LogicalType.UVLED, 6),
                (LogicalType.UVLED, 7),
                (LogicalType.Stage, 0),
                (LogicalType.Stage, 1),
                (LogicalType.Stage, 2),
                (LogicalType.Stage, 3),
                (LogicalType.BLEEPBank, 0),
                (LogicalType.BLEEPBank, 1)
            }));
            // 19 entries. It uses LightManager and IR_Microscope in place of Light and Laser2, and
            // only two Stage ports.
            modelToLogicalTypesBuilder.Add((HardwareModel.PortableBIJOU, 1), (new(LogicalType, byte)[] {
                (LogicalType.USB, 0),
                (LogicalType.LightManager, 0),
                (LogicalType.LightManager, 1),
                (LogicalType.LightManager, 2),
                (LogicalType.LightManager, 3),
                (LogicalType.IR_Microscope, 0),
                (LogicalType.IR_Microscope, 1),
                (LogicalType.IR_Microscope, 2),
                (LogicalType.IR_Microscope, 3),
                (LogicalType.UVLED, 0),
                (LogicalType.UVLED, 1),
                (LogicalType.UVLED, 2),
                (LogicalType.UVLED, 3),
                (LogicalType.Shutter, 0),
                (LogicalType.Stage, 0),
                (LogicalType.Stage, 1),
                (LogicalType.BLEEPBank, 0),
                (LogicalType.BLEEPBank, 1),
                (LogicalType.RobotArm, 0)
            }));
            // With 31 entries, the largest list: SampleHolder runs from port 0 to 15 and UVLED
            // from 0 to 7.
            modelToLogicalTypesBuilder.Add((HardwareModel.PowderBIJOU, 1), (new(LogicalType, byte)[] {
                (LogicalType.USB, 0),
                (LogicalType.SampleHolder, 0),
                (LogicalType.SampleHolder, 1),
                (LogicalType.SampleHolder, 2),
                (LogicalType.SampleHolder, 3),
                (LogicalType.SampleHolder, 4),
                (LogicalType.SampleHolder, 5),
                (LogicalType.SampleHolder, 6),
                (LogicalType.SampleHolder, 7),
                (LogicalType.SampleHolder, 8),
                (LogicalType.SampleHolder, 9),
                (LogicalType.SampleHolder, 10),
                (LogicalType.SampleHolder, 11),
                (LogicalType.SampleHolder, 12),
                (LogicalType.SampleHolder, 13),
                (LogicalType.SampleHolder, 14),
                (LogicalType.SampleHolder, 15),
                (LogicalType.UVLED, 0),
                (LogicalType.UVLED, 1),
                (LogicalType.UVLED, 2),
                (LogicalType.UVLED, 3),
                (LogicalType.UVLED, 4),
                (LogicalType.UVLED, 5),
                (LogicalType.UVLED, 6),
                (LogicalType.UVLED, 7),
                (LogicalType.Stage, 0),
                (LogicalType.Stage, 1),
                (LogicalType.Stage, 2),
                (LogicalType.Stage, 3),
                (LogicalType.BLEEPBank, 0),
                (LogicalType.BLEEPBank, 1)
            }));
            // 21 entries. It mixes SampleHolder and ZStage with the UVLED, Shutter, Stage,
            // BLEEPBank and RobotArm entries that Threaded_USB also carries.
            modelToLogicalTypesBuilder.Add((HardwareModel.PortableRaman, 1), (new(LogicalType, byte)[] {
                (LogicalType.USB, 0),
                (LogicalType.SampleHolder, 0),
                (LogicalType.SampleHolder, 1),
                (LogicalType.SampleHolder, 2),
                (LogicalType.SampleHolder, 3),
                (LogicalType.ZStage, 0),
                (LogicalType.ZStage, 1),
                (LogicalType.ZStage, 2),
                (LogicalType.ZStage, 3),
                (LogicalType.UVLED, 0),
                (LogicalType.UVLED, 1),
                (LogicalType.UVLED, 2),
                (LogicalType.UVLED, 3),
                (LogicalType.Shutter, 0),
                (LogicalType.Stage, 0),
                (LogicalType.Stage, 1),
                (LogicalType.Stage, 2),
                (LogicalType.Stage, 3),
                (LogicalType.BLEEPBank, 0),
                (LogicalType.BLEEPBank, 1),
                (LogicalType.RobotArm, 0)
            }));
            // 16 entries. ZStage runs from port 0 to 7, and there is no UVLED or RobotArm entry.
            modelToLogicalTypesBuilder.Add((HardwareModel.IR_Microscope, 1), (new(LogicalType, byte)[] {
                (LogicalType.USB, 0),
                (LogicalType.ZStage, 0),
                (LogicalType.ZStage, 1),
                (LogicalType.ZStage, 2),
                (LogicalType.ZStage, 3),
                (LogicalType.ZStage, 4),
                (LogicalType.ZStage, 5),
                (LogicalType.ZStage, 6),
                (LogicalType.ZStage, 7),
                (LogicalType.Shutter, 0),
                (LogicalType.Stage, 0),
                (LogicalType.Stage, 1),
                (LogicalType.Stage, 2),
                (LogicalType.Stage, 3),
                (LogicalType.BLEEPBank, 0),
                (LogicalType.BLEEPBank, 1)
            }));
            // Assigned only after all six models are added, so readers never see the table half
            // filled.
            _modelToLogicalTypes = modelToLogicalTypesBuilder;

            // Keyed by logical type alone, so ports of the same type share one list. The byte in
            // each pair is unnamed in the public ConfigTypes property.
            var logicalToConfigTypesBuilder = new Dictionary<LogicalType, IReadOnlyList<(ConfigType, byte)>>();
            // The USB type is the only one here with the Echo config types, and five entries, the
            // most in this table.
            logicalToConfigTypesBuilder.Add(LogicalType.USB, new (ConfigType, byte)[] {
                (ConfigType.EchoConfigChange, 1),
                (ConfigType.EchoControlChange, 1),
                (ConfigType.EchoOrderAssigned, 16),
                (ConfigType.EchoRegistryChange, 5),
                (ConfigType.EchoRegistryChange2, 5)
            });
            logicalToConfigTypesBuilder.Add(LogicalType.Light, new (ConfigType, byte)[] {
                (ConfigType.IlluminationConfigChange, 1),
                (ConfigType.IlluminationControlChange, 1)
            });
            // Laser2, IR_Microscope and ZStage have lists with the same four pairs, held in
            // separate arrays, so changing one leaves the others as they are.
            logicalToConfigTypesBuilder.Add(LogicalType.Laser2, new (ConfigType, byte)[] {
                (ConfigType.LaserConfigChange, 1),
                (ConfigType.LaserControlChange, 1),
                (ConfigType.IlluminationOrderAssigned, 16),
                (ConfigType.IlluminationRegistryChange, 16),
            });
            logicalToConfigTypesBuilder.Add(LogicalType.UVLED, new (ConfigType, byte)[] {
                (ConfigType.UVLEDConfigChange, 2),
                (ConfigType.UVLEDControlChange, 1)
            });
            logicalToConfigTypesBuilder.Add(LogicalType.Shutter, new (ConfigType, byte)[] {
                (ConfigType.ShutterConfigChange, 1),
                (ConfigType.IlluminationRegistryChange, 6)
            });
            // Stage and BLEEPBank have empty lists rather than no key, so
            // ConfigTypes[LogicalType.Stage] returns a list of count 0 instead of throwing.
            logicalToConfigTypesBuilder.Add(LogicalType.Stage, new (ConfigType, byte)[] { });
            logicalToConfigTypesBuilder.Add(LogicalType.BLEEPBank, new (ConfigType, byte)[] { });
            logicalToConfigTypesBuilder.Add(LogicalType.RobotArm, new (ConfigType, byte)[] {
                (ConfigType.RoboticArmConfigChange, 1)
            });
            logicalToConfigTypesBuilder.Add(LogicalType.SampleHolder, new (ConfigType, byte)[] {
                (ConfigType.IlluminationConfigChange, 1),
                (ConfigType.IlluminationControlChange, 1)
            });
            logicalToConfigTypesBuilder.Add(LogicalType.LightManager, new (ConfigType, byte)[] {
                (ConfigType.IlluminationConfigChange, 1),
                (ConfigType.IlluminationControlChange, 1)
            });
            // Same four pairs as Laser2, even though IR_Microscope is also the name of a hardware
            // model key above.
            logicalToConfigTypesBuilder.Add(LogicalType.IR_Microscope, new (ConfigType, byte)[] {
                (ConfigType.LaserConfigChange, 1),
                (ConfigType.LaserControlChange, 1),
                (ConfigType.IlluminationOrderAssigned, 16),
                (ConfigType.IlluminationRegistryChange, 16)
            });
            // Same pairs as IR_Microscope and Laser2. The status table below is where ZStage
            // differs.
            logicalToConfigTypesBuilder.Add(LogicalType.ZStage, new (ConfigType, byte)[] {
                (ConfigType.LaserConfigChange, 1),
                (ConfigType.LaserControlChange, 1),
                (ConfigType.IlluminationOrderAssigned, 16),
                (ConfigType.IlluminationRegistryChange, 16)
            });

            // Published only after all twelve logical types have been added.
            _logicalToConfigTypes = logicalToConfigTypesBuilder;

            // The byte in each pair is exposed as Size through the public StatusTypes property.
            var logicalToStatusTypesBuilder = new Dictionary<LogicalType, IReadOnlyList<(StatusType, byte)>>();
            // Six status types, the longest list in this table. The byte paired with
            // EchoOrderAssigned is 1 here, whereas its config counterpart is paired with 16.
            logicalToStatusTypesBuilder.Add(LogicalType.USB, new (StatusType, byte)[] {
                (StatusType.EchoConfigActual, 1),
                (StatusType.EchoPowerActual, 1),
                (StatusType.EchoOrderAssigned, 1),
                (StatusType.EchoRegistryActual, 2),
                (StatusType.EchoRegistryActual2, 5),
                (StatusType.EchoRegistryActual3, 5)
            });
            logicalToStatusTypesBuilder.Add(LogicalType.Light, new (StatusType, byte)[] {
                (StatusType.IlluminationConfigActual, 1),
                (StatusType.IlluminationPowerActual, 1),
                (StatusType.IlluminationRegistryActual, 1),
                (StatusType.IlluminationStatus, 1)
            });
            logicalToStatusTypesBuilder.Add(LogicalType.Laser2, new (StatusType, byte)[] {
                (StatusType.LaserConfigActual, 1),
                (StatusType.IlluminationActuation, 1),
                (StatusType.IlluminationBeamSteeringActual, 1),
                (StatusType.LaserPowerActual, 1),
                (StatusType.LaserRegistryActual, 1),
                (StatusType.LaserStatus, 1)
            });
            logicalToStatusTypesBuilder.Add(LogicalType.UVLED, new (StatusType, byte)[] {
                (StatusType.UVLEDConfigActual, 1),
                (StatusType.UVLEDPowerActual, 1)
            });
            logicalToStatusTypesBuilder.Add(LogicalType.Shutter, new (StatusType, byte)[] {
                (StatusType.ShutterConfigActual, 1)
            });
            // The Stage status list has one entry even though its config list is empty.
            logicalToStatusTypesBuilder.Add(LogicalType.Stage, new (StatusType, byte)[] {
                (StatusType.StageActual, 1)
            });

            logicalToStatusTypesBuilder.Add(LogicalType.BLEEPBank, new (StatusType, byte)[] {
                (StatusType.BLEEPBankStatus, 1),
            });
            // RobotArm has a config entry but an empty status list, so
            // StatusTypes[LogicalType.RobotArm] yields count 0.
            logicalToStatusTypesBuilder.Add(LogicalType.RobotArm, new (StatusType, byte)[] { });
            // SampleHolder and LightManager reuse the same four illumination status pairs as
            // Light, each in its own array.
            logicalToStatusTypesBuilder.Add(LogicalType.SampleHolder, new (StatusType, byte)[] {
                (StatusType.IlluminationConfigActual, 1),
                (StatusType.IlluminationPowerActual, 1),
                (StatusType.IlluminationRegistryActual, 1),
                (StatusType.IlluminationStatus, 1)
            });
            logicalToStatusTypesBuilder.Add(LogicalType.LightManager, new (StatusType, byte)[] {
                (StatusType.IlluminationConfigActual, 1),
                (StatusType.IlluminationPowerActual, 1),
                (StatusType.IlluminationRegistryActual, 1),
                (StatusType.IlluminationStatus, 1)
            });
            logicalToStatusTypesBuilder.Add(LogicalType.IR_Microscope, new (StatusType, byte)[] {
                (StatusType.LaserConfigActual, 1),
                (StatusType.IlluminationActuation, 1),
                (StatusType.IlluminationBeamSteeringActual, 1),
                (StatusType.LaserPowerActual, 1),
                (StatusType.LaserRegistryActual, 1),
                (StatusType.LaserStatus, 1)
            });
            // This matches the IR_Microscope status list except that it has no
            // IlluminationActuation entry, giving five pairs instead of six.
            logicalToStatusTypesBuilder.Add(LogicalType.ZStage, new (StatusType, byte)[] {
                (StatusType.LaserConfigActual, 1),
                (StatusType.IlluminationBeamSteeringActual, 1),
                (StatusType.LaserPowerActual, 1),
                (StatusType.LaserRegistryActual, 1),
                (StatusType.LaserStatus, 1)
            });

            // The last of the three tables. Once this runs, all public properties return filled
            // tables.
            _logicalToStatusTypes = logicalToStatusTypesBuilder;
        }

        /// <summary>
        /// Tuple element names are not part of the runtime type, so the property below can return
        /// this unnamed field directly as its named form.
        /// </summary>
        private static IReadOnlyDictionary<(HardwareModel, ushort), IReadOnlyList<(LogicalType, byte)>> _modelToLogicalTypes;
        /// <summary>
        /// Reading an absent key by indexer throws KeyNotFoundException, so TryGetValue suits input
        /// that may be unknown. For example, LogicalTypes[(HardwareModel.PortableRaman, 1)] gives
        /// 21 pairs starting with (USB, 0), while the same model with 2 throws.
        /// </summary>
        public static IReadOnlyDictionary<(HardwareModel, ushort), IReadOnlyList<(LogicalType type, byte portId)>> LogicalTypes => _modelToLogicalTypes;

        private static IReadOnlyDictionary<LogicalType, IReadOnlyList<(ConfigType, byte)>> _logicalToConfigTypes;
        /// <summary>
        /// Element order follows the array literals above. For example,
        /// ConfigTypes[LogicalType.UVLED] gives (UVLEDConfigChange, 2) then (UVLEDControlChange,
        /// 1).
        /// </summary>
        public static IReadOnlyDictionary<LogicalType, IReadOnlyList<(ConfigType type, byte)>> ConfigTypes => _logicalToConfigTypes;

        private static IReadOnlyDictionary<LogicalType, IReadOnlyList<(StatusType, byte)>> _logicalToStatusTypes;
        /// <summary>
        /// Exposes the second tuple element as Size. For example, StatusTypes[LogicalType.USB]
        /// gives six pairs, and the last, EchoRegistryActual3, has Size 5.
        /// </summary>
        public static IReadOnlyDictionary<LogicalType, IReadOnlyList<(StatusType StatusType, byte Size)>> StatusTypes => _logicalToStatusTypes;
    }
}
