/*
 * Gathers named codes into nested static classes so other code can compare against names instead
 * of literals. Four groups (distance unit, simulator mode, swing mode and swing step) add a
 * toStringWithCode helper. It maps a code to a lower-case name and falls back to "Unknown(n)" for
 * any other value. The club, club handler, link failure and status groups hold constants only.
 * Nothing here keeps state: every member is a constant or a static method that depends only on its
 * argument.
 */
using UnityEngine;

namespace FenneRio
{
    public static class TITTLE
    {
        /// <summary>
        /// Unlike the other code groups, units are bytes rather than ints, so callers pass a byte
        /// to toStringWithCode.
        /// </summary>
        public static class DISTANCE_UNIT
        {
            public const byte METER = 1;
            public const byte YARD = 2;

            /// <summary>
            /// Maps each known unit to its name. Any other byte prints its decimal value, e.g. 0
            /// gives "Unknown(0)", so the result is never null.
            /// </summary>
            public static string toStringWithCode(byte distanceUnit)
            {
                string text;
                switch (distanceUnit)
                {
                    case DISTANCE_UNIT.METER:
                        text = "meter";
                        break;
                    case DISTANCE_UNIT.YARD:
                        text = "yard";
                        break;
                    default:
                        text = "Unknown(" + distanceUnit + ")";
                        break;
                }
                return text;
            }
        }

        public static class SIMULATOR_MODE
        {
            /// <summary>
            /// Modes are 0..2. The helper below names them and labels 3 as "Unknown(3)".
            /// </summary>
            public const int NORMAL = 0;
            public const int AUTO = 1;
            public const int MANUAL = 2;

            public static string toStringWithCode(int mode)
            {
                string text;
                switch (mode)
                {
                    case SIMULATOR_MODE.NORMAL:
                        text = "normal";
                        break;
                    case SIMULATOR_MODE.AUTO:
                        text = "auto";
                        break;
                    case SIMULATOR_MODE.MANUAL:
                        text = "manual";
                        break;
                    default:
                        text = "Unknown(" + mode + ")";
                        break;
                }
                return text;
            }
        }

        public static class SWING_MODE
        {
            /// <summary>
            /// WAIT and READY share the values 0 and 1 with SWING_STEP, so a code from either group
            /// prints the same name in both helpers.
            /// </summary>
            public const int WAIT = 0;
            public const int READY = 1;

            public static string toStringWithCode(int mode)
            {
                string text;
                switch (mode)
                {
                    case SWING_MODE.WAIT:
                        text = "wait";
                        break;
                    case SWING_MODE.READY:
                        text = "ready";
                        break;
                    default:
                        text = "Unknown(" + mode + ")";
                        break;
                }
                return text;
            }
        }

        public static class SWING_STEP
        {
            /// <summary>
            /// UNKNOWN has no case in toStringWithCode, so -1 prints as "Unknown(-1)" rather than
            /// as a name.
            /// </summary>
            public const int UNKNOWN = -1;
            public const int WAIT = 0;
            public const int READY = 1;
            public const int SWING = 2;

            public static string toStringWithCode(int mode)
            {
                string text;
                switch (mode)
                {
                    case SWING_STEP.WAIT:
                        text = "wait";
                        break;
                    case SWING_STEP.READY:
                        text = "ready";
                        break;
                    case SWING_STEP.SWING:
                        text = "swing";
                        break;
                    default:
                        text = "Unknown(" + mode + ")";
                        break;
                }
                return text;
            }
        }

        public static class CLUB
        {
            /// <summary>
            /// Club codes are their own display strings, so no lookup helper is needed. NONE is the
            /// only entry that is not a club name.
            /// </summary>
            public const string NONE = "None";
            public const string DRIVER = "Driver";
            public const string WOOD3 = "3-Wood";
            public const string WOOD5 = "5-Wood";
            public const string WOOD7 = "7-Wood";
            public const string IRON4 = "4-Iron";
            public const string IRON5 = "5-Iron";
            public const string IRON6 = "6-Iron";
            public const string IRON7 = "7-Iron";
            public const string IRON8 = "8-Iron";
            public const string IRON9 = "9-Iron";
            public const string PW = "PW";
            public const string GW = "GW";
            public const string SW = "SW";
            public const string LW = "LW";
            public const string PT = "PT";
        }
        
        public static class CLUB_HANDLER
        {
            /// <summary>
            /// AUTO is 0, so an int field left at its default value already holds it.
            /// </summary>
            public const int AUTO = 0;
            public const int RIGHT = 1;
            public const int LEFT = 2;
        }        

        public static class LINK_FAIL
        {
            /// <summary>
            /// NONE is 0 and the other codes run without gaps from 0xFF01 to 0xFF0E, so one
            /// comparison with NONE separates it from every listed failure code.
            /// </summary>
            public const int NONE = 0x0000;
            public const int UNKNOWN = 0xFF01;
            public const int INVALID_STATUS = 0xFF02;
            public const int NOT_SUPPORTED_BT = 0xFF03;
            public const int DISABLED_BT = 0xFF04;
            public const int UART_SERVICE_ERROR = 0xFF05;
            public const int NO_DEVICE = 0xFF06;
            public const int NOT_SELECT_DEVICE = 0xFF07;
            public const int LOST_CONNECTION = 0xFF08;
            public const int EMPTY_ACTIVITY = 0xFF09;
            public const int LINK_INITIALIZING = 0xFF0A;
            public const int FORCE_STOP = 0xFF0B;
            public const int NOT_SUPPORT_BLE = 0xFF0C;
            public const int INVALID_BT_DEVICE_ADDRESS = 0xFF0D;
            public const int CONNECT_TIMEOUT = 0xFF0E;
        }

        public static class STATUS
        {
            /// <summary>
            /// Codes run consecutively from 0x00 to 0x09.
            /// </summary>
            public const int IDLE = 0x00;
            public const int BT_OFF_AND_ON = 0x01;
            public const int READY_SERVICE = 0x02;
            public const int SCANING = 0x03;
            public const int WAITING_FOR_SELECT = 0x04;
            public const int CONNECTING = 0x05;
            public const int CONNECTED = 0x06;
            public const int RECONNECTING = 0x07;
            public const int DISCONNECTING = 0x08;
            public const int DISCONNECTED = 0x09;
        }
    }
}
