/*
 * Turns a raw error buffer from the printer into named true/false flags and presents them as a
 * name-to-flag map or as readable text. The buffer is read as consecutive 4-byte words, and each
 * flag is one bit at a fixed word and bit number; all flags are decoded once, in the constructor.
 * getDictionary copies the flag fields into a new map keyed by their names, and ToString builds
 * its text from that map. Adding a flag therefore takes a field, a decode line in the constructor
 * and a matching Add in getDictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Veldetro.PrintingComponent
{
    public class DetailedError
    {
        /// <summary>
        /// Word 0 flags, bits 0 to 14, held in bytes 0 and 1 of the buffer; for example bit 9 is
        /// byte 1, offset 1. Decoding uses the word and bit numbers passed to GetBit, not the hex
        /// masks noted beside each field.
        /// </summary>
        private bool MOTOR_X_DISTANCE_TOO_BIG; // 0x0001    //BIT0
        private bool MOTOR_Y_DISTANCE_TOO_BIG;// 0x0002    //BIT1
        private bool MOTOR_Z_DISTANCE_TOO_BIG;// 0x0004    //BIT2
        private bool MOTOR_X_DISTANCE_TOO_SMALL;// 0x0008    //BIT3
        private bool MOTOR_Y_DISTANCE_TOO_SMALL;// 0x0010    //BIT4
        private bool MOTOR_Z_DISTANCE_TOO_SMALL;// 0x0020    //BIT5
        private bool MOTOR_X_BOTH_SENSORS_ACTIVATED;// 0x0040    //BIT6
        private bool MOTOR_Y_BOTH_SENSORS_ACTIVATED;// 0x0080    //BIT7
        private bool MOTOR_Z_BOTH_SENSORS_ACTIVATED;// 0x0100    //BIT8
        private bool MOTOR_X_HOME_SENSOR_ACTIVATED;// 0x0200    //BIT9
        private bool MOTOR_Y_HOME_SENSOR_ACTIVATED;// 0x0400    //BIT10
        private bool MOTOR_Z_HOME_SENSOR_ACTIVATED;// 0x0800    //BIT11
        private bool MOTOR_X_ENABLE_ERROR;// 0x1000    //BIT12
        private bool MOTOR_Y_ENABLE_ERROR;// 0x2000    //BIT13
        private bool MOTOR_Z_ENABLE_ERROR;// 0x4000    //BIT14
        /// <summary>
        /// The flags after word 0 start at word 3, byte 12; words 1 and 2 (bytes 4 to 11) are not
        /// decoded into any field.
        /// </summary>
        private bool STATISTICS_FLASH_ERROR;// 0x0001    //BIT(16*3+0)
        /// <summary>
        /// Word 4 starts at byte 16; the two burn flags are its bits 0 and 1.
        /// </summary>
        private bool HEAD_HIGH_BURN_ERROR;// 0x0001    //BIT(16*4+0)
        private bool HEAD_LOW_BURN_ERROR;// 0x0002    //BIT(16*4+1)
        /// <summary>
        /// Word 5, bit 0, which is byte 20, offset 0.
        /// </summary>
        private bool PARAMETER_FLASH_ERROR;// 0x0001    //BIT(16*5+0)
        /// <summary>
        /// Word 6 flags, bits 0 to 13, held in bytes 24 and 25; bit 13 is byte 25, offset 5.
        /// </summary>
        private bool PRINTER_ERROR_Z_LOW_TORQUE;// 0x0001    //BIT(16*6+0) 
        private bool PRINTER_ERROR_Z_HIGH_TORQUE;// 0x0002    //BIT(16*6+1)
        private bool PRINTER_ERROR_HOME_IN;// 0x0004    //BIT(16*6+2)
        private bool PRINTER_ERROR_HOME_OUT;// 0x0008    //BIT(16*6+3)
        private bool PRINTER_ERROR_STOP_IN;// 0x0010    //BIT(16*6+4)
        private bool PRINTER_ERROR_STOP_OUT;// 0x0020    //BIT(16*6+5)
        private bool PRINTER_ERROR_FOIL_ERROR;// 0x0040    //BIT(16*6+6)
        private bool PRINTER_ERROR_OVERFLOW_ERROR;// 0x0080    //BIT(16*6+7)
        private bool PRINTER_ERROR_DONE_MOVE_UP;// 0x0100    //BIT(16*6+8)
        private bool PRINTER_HEAD_ERROR;// 0x0200    //BIT(16*6+9)   
        private bool PRINTER_ERROR_CALIBRATION_START;// 0x0400    //BIT(16*6+10)
        private bool PRINTER_ERROR_Z_MEASURE_TORQUE;// 0x0800    //BIT(16*6+11)
        private bool PRINTER_ERROR_HOME;// 0x1000    //BIT(16*6+12)
        private bool PRINTER_ERROR_Z_MEASURE_TORQUE_HOME;// 0x2000    //BIT(16*6+13)
        /// <summary>
        /// Word 7, bit 0, which is byte 28, offset 0.
        /// </summary>
        private bool NXP_NOT_ALIVE;// 0x0001    //BIT(16*7+0)
        /// <summary>
        /// Word 8 runs to bit 17 and is the only word that reaches a third byte: bits 0 to 7 sit in
        /// byte 32, bits 8 to 15 in byte 33, bits 16 and 17 in byte 34.
        /// </summary>
        private bool CMD_ERROR_MAXSPEED;// 0x0001    //BIT(16*8+0)
        private bool CMD_ERROR_GRAPHICAL_PRINT_TOO_LONG;// 0x0002    //BIT(16*8+1)
        private bool CMD_ERROR_GRAPHICAL_WRONG_HEADER;// 0x0004    //BIT(16*8+2)
        private bool CMD_ERROR_GRAPHICAL_LINE_LENGTH;// 0x0008    //BIT(16*8+3)
        private bool CMD_ERROR_XYPOS_OUTSIDE_RANGE;// 0x0010    //BIT(16*8+4)
        private bool CMD_ERROR_ZT_POS;// 0x0020    //BIT(16*8+5)
        private bool CMD_ERROR_T_MEASURE;// 0x0040    //BIT(16*8+6)
        private bool CMD_ERROR_FEED_FOIL;// 0x0080    //BIT(16*8+7)
        private bool CMD_ERROR_SET_PROTOCOL;// 0x0100    //BIT(16*8+8)
        private bool CMD_ERROR_RQ_PARAMETER;// 0x0200    //BIT(16*8+9)
        private bool CMD_ERROR_DLE;// 0x0400    //BIT(16*8+10)
        private bool CMD_ERROR_ESC_ONLINE;// 0x0800    //BIT(16*8+11)
        private bool CMD_ERROR_GS_ONLINE;// 0x1000    //BIT(16*8+12)
        private bool CMD_ERROR_ONLINE_HEADER;// 0x2000    //BIT(16*8+13)
        private bool CMD_ERROR_PRINTING_BUFFER_EMPTY;// 0x4000    //BIT(16*8+14)
        private bool CMD_ERROR_INTERCHAR_TIMEOUT;// 0x8000    //BIT(16*8+15)
        private bool CMD_ERROR_DOWNLOAD_FILE_ERROR;// 0x10000    //BIT(16*8+16)
        private bool CMD_ERROR_DOWNLOAD_BUFFER_OVERFLOWN;// 0x20000    //BIT(16*8+17)
        /// <summary>
        /// Word 9 flags, bits 0 to 4, all in byte 36, the highest byte any flag reads, which keeps
        /// every read inside the 40-byte minimum.
        /// </summary>
        private bool BOOT_ERROR_UNKNOWN_FLASH_SIZE;// 0x0001    //BIT(16*9+0)
        private bool BOOT_ERROR_UNKNOWN_HEX_RECORD;// 0x0002    //BIT(16*9+1)
        private bool BOOT_ERROR_HEX_CONVERSION;// 0x0004    //BIT(16*9+2)
        private bool BOOT_ERROR_ADDRESS_JUMP_BACKWARDS;// 0x0008    //BIT(16*9+3)
        private bool BOOT_ERROR_FLASH_STORE;// 0x0010    //BIT(16*9+4)

        /// <summary>
        /// The buffer passed to the constructor, kept by reference; it stays null when the
        /// constructor rejects a short buffer.
        /// </summary>
        private byte[]  mRawBytes;

        /// <summary>
        /// Reads one flag, treating the buffer as 4-byte words with bit 0 in the lowest bit of each
        /// word's first byte. Example: word 8, bit 17 gives byte 8 * 4 + 2 = 34 and offset 1, so
        /// the result is bit 1 of byte 34. There is no bounds check, so a byte index past the end
        /// of the array throws IndexOutOfRangeException.
        /// </summary>
        private bool GetBit(byte[] arr, int argWordNumber, int argBitNumber)
        {
            //divide bits into byte array i.e 4 byte chunk and get result
            int ByteNumber = argWordNumber * 4 + (int)Math.Floor((double) (argBitNumber/8.0));

            // Position of the bit inside the chosen byte, 0 to 7.
            int offset = argBitNumber % 8;

            // Masks out the one bit and shifts it back down to position 0, so the comparison is
            // true exactly when that bit is 1.
            return (arr[ByteNumber] & (0x01 << offset)) >> offset == 0x01;
        }

        /// <param name="argRawBytes">must be 40 bytes or more</param>
        public DetailedError(byte[] argRawBytes)
        {
            // A buffer shorter than 40 bytes is not parsed: a message box reports it and the
            // constructor returns without an exception, leaving every flag false and mRawBytes
            // null. A null argument throws NullReferenceException on the Length check.
            if(argRawBytes.Length < 40)
            {
                // The message box is modal and blocks the calling thread until the user closes it,
                // so building this object waits for a click whenever the buffer is short.
                MessageBox.Show("Not sufficient bytes in detailed error to parse.", "Invalid error buffer");
                return;
            }

            // Stores the array reference, not a copy, so later writes by the caller show up in
            // getRawBytes but do not change the flags already decoded below.
            mRawBytes = argRawBytes;

            // Each assignment reads one bit by word and bit number; GetBit turns the pair into a
            // byte index, so word 6, bit 2 reads byte 24, offset 2.
            MOTOR_X_DISTANCE_TOO_BIG = GetBit(argRawBytes, 0, 0);
            MOTOR_Y_DISTANCE_TOO_BIG = GetBit(argRawBytes, 0, 1);
            MOTOR_Z_DISTANCE_TOO_BIG = GetBit(argRawBytes, 0, 2);
            MOTOR_X_DISTANCE_TOO_SMALL = GetBit(argRawBytes, 0, 3);
            MOTOR_Y_DISTANCE_TOO_SMALL = GetBit(argRawBytes, 0, 4);
            MOTOR_Z_DISTANCE_TOO_SMALL = GetBit(argRawBytes, 0, 5);
            MOTOR_X_BOTH_SENSORS_ACTIVATED = GetBit(argRawBytes, 0, 6);
            MOTOR_Y_BOTH_SENSORS_ACTIVATED = GetBit(argRawBytes, 0, 7);
            // Bit 8 moves into the word's second byte: byte 1, offset 0.
            MOTOR_Z_BOTH_SENSORS_ACTIVATED = GetBit(argRawBytes, 0, 8);
            MOTOR_X_HOME_SENSOR_ACTIVATED = GetBit(argRawBytes, 0, 9);
            MOTOR_Y_HOME_SENSOR_ACTIVATED = GetBit(argRawBytes, 0, 10);
            MOTOR_Z_HOME_SENSOR_ACTIVATED = GetBit(argRawBytes, 0, 11);
            MOTOR_X_ENABLE_ERROR = GetBit(argRawBytes, 0, 12);
            MOTOR_Y_ENABLE_ERROR = GetBit(argRawBytes, 0, 13);
            MOTOR_Z_ENABLE_ERROR = GetBit(argRawBytes, 0, 14);
            // Word 3, bit 0 reads byte 12, offset 0.
            STATISTICS_FLASH_ERROR = GetBit(argRawBytes, 3, 0);
            HEAD_HIGH_BURN_ERROR = GetBit(argRawBytes, 4, 0);
            HEAD_LOW_BURN_ERROR = GetBit(argRawBytes, 4, 1);
            PARAMETER_FLASH_ERROR = GetBit(argRawBytes, 5, 0);
            PRINTER_ERROR_Z_LOW_TORQUE = GetBit(argRawBytes, 6, 0);
            PRINTER_ERROR_Z_HIGH_TORQUE = GetBit(argRawBytes, 6, 1);
            PRINTER_ERROR_HOME_IN = GetBit(argRawBytes, 6, 2);
            PRINTER_ERROR_HOME_OUT = GetBit(argRawBytes, 6, 3);
            PRINTER_ERROR_STOP_IN = GetBit(argRawBytes, 6, 4);
            PRINTER_ERROR_STOP_OUT = GetBit(argRawBytes, 6, 5);
            PRINTER_ERROR_FOIL_ERROR = GetBit(argRawBytes, 6, 6);
            PRINTER_ERROR_OVERFLOW_ERROR = GetBit(argRawBytes, 6, 7);
            PRINTER_ERROR_DONE_MOVE_UP = GetBit(argRawBytes, 6, 8);
            PRINTER_HEAD_ERROR = GetBit(argRawBytes, 6, 9);
            PRINTER_ERROR_CALIBRATION_START = GetBit(argRawBytes, 6, 10);
            PRINTER_ERROR_Z_MEASURE_TORQUE = GetBit(argRawBytes, 6, 11);
            PRINTER_ERROR_HOME = GetBit(argRawBytes, 6, 12);
            PRINTER_ERROR_Z_MEASURE_TORQUE_HOME = GetBit(argRawBytes, 6, 13);
            // Word 7, bit 0 reads byte 28, offset 0.
            NXP_NOT_ALIVE = GetBit(argRawBytes, 7, 0);
            CMD_ERROR_MAXSPEED = GetBit(argRawBytes, 8, 0);
            CMD_ERROR_GRAPHICAL_PRINT_TOO_LONG = GetBit(argRawBytes, 8, 1);
            CMD_ERROR_GRAPHICAL_WRONG_HEADER = GetBit(argRawBytes, 8, 2);
            CMD_ERROR_GRAPHICAL_LINE_LENGTH = GetBit(argRawBytes, 8, 3);
            CMD_ERROR_XYPOS_OUTSIDE_RANGE = GetBit(argRawBytes, 8, 4);
            CMD_ERROR_ZT_POS = GetBit(argRawBytes, 8, 5);
            CMD_ERROR_T_MEASURE = GetBit(argRawBytes, 8, 6);
            CMD_ERROR_FEED_FOIL = GetBit(argRawBytes, 8, 7);
            CMD_ERROR_SET_PROTOCOL = GetBit(argRawBytes, 8, 8);
            CMD_ERROR_RQ_PARAMETER = GetBit(argRawBytes, 8, 9);
            CMD_ERROR_DLE = GetBit(argRawBytes, 8, 10);
            CMD_ERROR_ESC_ONLINE = GetBit(argRawBytes, 8, 11);
            CMD_ERROR_GS_ONLINE = GetBit(argRawBytes, 8, 12);
            CMD_ERROR_ONLINE_HEADER = GetBit(argRawBytes, 8, 13);
            CMD_ERROR_PRINTING_BUFFER_EMPTY = GetBit(argRawBytes, 8, 14);
            // Bit 15 is the top bit of byte 33: offset 7.
            CMD_ERROR_INTERCHAR_TIMEOUT = GetBit(argRawBytes, 8, 15);
            // Bits 16 and 17 of word 8 come from byte 34, offsets 0 and 1.
            CMD_ERROR_DOWNLOAD_FILE_ERROR = GetBit(argRawBytes, 8, 16);
            CMD_ERROR_DOWNLOAD_BUFFER_OVERFLOWN = GetBit(argRawBytes, 8, 17);
            BOOT_ERROR_UNKNOWN_FLASH_SIZE = GetBit(argRawBytes, 9, 0);
            BOOT_ERROR_UNKNOWN_HEX_RECORD = GetBit(argRawBytes, 9, 1);
            BOOT_ERROR_HEX_CONVERSION = GetBit(argRawBytes, 9, 2);
            BOOT_ERROR_ADDRESS_JUMP_BACKWARDS = GetBit(argRawBytes, 9, 3);
            // Word 9, bit 4 reads byte 36, offset 4, the highest index read in the constructor.
            BOOT_ERROR_FLASH_STORE = GetBit(argRawBytes, 9, 4);
        }

        /// <summary>
        /// Builds a new map on each call, one entry per flag field with the field name as key, so
        /// callers may change the returned map without affecting this object. Add throws
        /// ArgumentException on a repeated key, so every new flag needs a distinct name here.
        /// </summary>
        public Dictionary<string, bool> getDictionary ()
        {
            Dictionary<string, bool> ReturnDictionary = new Dictionary<string, bool>();

            ReturnDictionary.Add("MOTOR_X_DISTANCE_TOO_BIG", MOTOR_X_DISTANCE_TOO_BIG);
            ReturnDictionary.Add("MOTOR_Y_DISTANCE_TOO_BIG", MOTOR_Y_DISTANCE_TOO_BIG);
            ReturnDictionary.Add("MOTOR_Z_DISTANCE_TOO_BIG", MOTOR_Z_DISTANCE_TOO_BIG);
            ReturnDictionary.Add("MOTOR_X_DISTANCE_TOO_SMALL", MOTOR_X_DISTANCE_TOO_SMALL);
            ReturnDictionary.Add("MOTOR_Y_DISTANCE_TOO_SMALL", MOTOR_Y_DISTANCE_TOO_SMALL);
            ReturnDictionary.Add("MOTOR_Z_DISTANCE_TOO_SMALL", MOTOR_Z_DISTANCE_TOO_SMALL);
            ReturnDictionary.Add("MOTOR_X_BOTH_SENSORS_ACTIVATED", MOTOR_X_BOTH_SENSORS_ACTIVATED);
            ReturnDictionary.Add("MOTOR_Y_BOTH_SENSORS_ACTIVATED", MOTOR_Y_BOTH_SENSORS_ACTIVATED);
            ReturnDictionary.Add("MOTOR_Z_BOTH_SENSORS_ACTIVATED", MOTOR_Z_BOTH_SENSORS_ACTIVATED);
            ReturnDictionary.Add("MOTOR_X_HOME_SENSOR_ACTIVATED", MOTOR_X_HOME_SENSOR_ACTIVATED);
            ReturnDictionary.Add("MOTOR_Y_HOME_SENSOR_ACTIVATED", MOTOR_Y_HOME_SENSOR_ACTIVATED);
            ReturnDictionary.Add("MOTOR_Z_HOME_SENSOR_ACTIVATED", MOTOR_Z_HOME_SENSOR_ACTIVATED);
            ReturnDictionary.Add("MOTOR_X_ENABLE_ERROR", MOTOR_X_ENABLE_ERROR);
            ReturnDictionary.Add("MOTOR_Y_ENABLE_ERROR", MOTOR_Y_ENABLE_ERROR);
            ReturnDictionary.Add("MOTOR_Z_ENABLE_ERROR", MOTOR_Z_ENABLE_ERROR);
            ReturnDictionary.Add("STATISTICS_FLASH_ERROR", STATISTICS_FLASH_ERROR);
            ReturnDictionary.Add("HEAD_HIGH_BURN_ERROR", HEAD_HIGH_BURN_ERROR);
            ReturnDictionary.Add("HEAD_LOW_BURN_ERROR", HEAD_LOW_BURN_ERROR);
            ReturnDictionary.Add("PARAMETER_FLASH_ERROR", PARAMETER_FLASH_ERROR);
            ReturnDictionary.Add("PRINTER_ERROR_Z_LOW_TORQUE", PRINTER_ERROR_Z_LOW_TORQUE);
            ReturnDictionary.Add("PRINTER_ERROR_Z_HIGH_TORQUE", PRINTER_ERROR_Z_HIGH_TORQUE);
            ReturnDictionary.Add("PRINTER_ERROR_HOME_IN", PRINTER_ERROR_HOME_IN);
            ReturnDictionary.Add("PRINTER_ERROR_HOME_OUT", PRINTER_ERROR_HOME_OUT);
            ReturnDictionary.Add("PRINTER_ERROR_STOP_IN", PRINTER_ERROR_STOP_IN);
            ReturnDictionary.Add("PRINTER_ERROR_STOP_OUT", PRINTER_ERROR_STOP_OUT);
            ReturnDictionary.Add("PRINTER_ERROR_FOIL_ERROR", PRINTER_ERROR_FOIL_ERROR);
            ReturnDictionary.Add("PRINTER_ERROR_OVERFLOW_ERROR", PRINTER_ERROR_OVERFLOW_ERROR);
            ReturnDictionary.Add("PRINTER_ERROR_DONE_MOVE_UP", PRINTER_ERROR_DONE_MOVE_UP);
            ReturnDictionary.Add("PRINTER_HEAD_ERROR", PRINTER_HEAD_ERROR);
            ReturnDictionary.Add("PRINTER_ERROR_CALIBRATION_START", PRINTER_ERROR_CALIBRATION_START);
            ReturnDictionary.Add("PRINTER_ERROR_Z_MEASURE_TORQUE", PRINTER_ERROR_Z_MEASURE_TORQUE);
            ReturnDictionary.Add("PRINTER_ERROR_HOME", PRINTER_ERROR_HOME);
            ReturnDictionary.Add("PRINTER_ERROR_Z_MEASURE_TORQUE_HOME", PRINTER_ERROR_Z_MEASURE_TORQUE_HOME);
            ReturnDictionary.Add("NXP_NOT_ALIVE", NXP_NOT_ALIVE);
            ReturnDictionary.Add("CMD_ERROR_MAXSPEED", CMD_ERROR_MAXSPEED);
            ReturnDictionary.Add("CMD_ERROR_GRAPHICAL_PRINT_TOO_LONG", CMD_ERROR_GRAPHICAL_PRINT_TOO_LONG);
            ReturnDictionary.Add("CMD_ERROR_GRAPHICAL_WRONG_HEADER", CMD_ERROR_GRAPHICAL_WRONG_HEADER);
            ReturnDictionary.Add("CMD_ERROR_GRAPHICAL_LINE_LENGTH", CMD_ERROR_GRAPHICAL_LINE_LENGTH);
            ReturnDictionary.Add("CMD_ERROR_XYPOS_OUTSIDE_RANGE", CMD_ERROR_XYPOS_OUTSIDE_RANGE);
            ReturnDictionary.Add("CMD_ERROR_ZT_POS", CMD_ERROR_ZT_POS);
            ReturnDictionary.Add("CMD_ERROR_T_MEASURE", CMD_ERROR_T_MEASURE);
            ReturnDictionary.Add("CMD_ERROR_FEED_FOIL", CMD_ERROR_FEED_FOIL);
            ReturnDictionary.Add("CMD_ERROR_SET_PROTOCOL", CMD_ERROR_SET_PROTOCOL);
            ReturnDictionary.Add("CMD_ERROR_RQ_PARAMETER", CMD_ERROR_RQ_PARAMETER);
            ReturnDictionary.Add("CMD_ERROR_DLE", CMD_ERROR_DLE);
            ReturnDictionary.Add("CMD_ERROR_ESC_ONLINE", CMD_ERROR_ESC_ONLINE);
            ReturnDictionary.Add("CMD_ERROR_GS_ONLINE", CMD_ERROR_GS_ONLINE);
            ReturnDictionary.Add("CMD_ERROR_ONLINE_HEADER", CMD_ERROR_ONLINE_HEADER);
            ReturnDictionary.Add("CMD_ERROR_PRINTING_BUFFER_EMPTY", CMD_ERROR_PRINTING_BUFFER_EMPTY);
            ReturnDictionary.Add("CMD_ERROR_INTERCHAR_TIMEOUT", CMD_ERROR_INTERCHAR_TIMEOUT);
            ReturnDictionary.Add("CMD_ERROR_DOWNLOAD_FILE_ERROR", CMD_ERROR_DOWNLOAD_FILE_ERROR);
            ReturnDictionary.Add("CMD_ERROR_DOWNLOAD_BUFFER_OVERFLOWN", CMD_ERROR_DOWNLOAD_BUFFER_OVERFLOWN);
            ReturnDictionary.Add("BOOT_ERROR_UNKNOWN_FLASH_SIZE", BOOT_ERROR_UNKNOWN_FLASH_SIZE);
            ReturnDictionary.Add("BOOT_ERROR_UNKNOWN_HEX_RECORD", BOOT_ERROR_UNKNOWN_HEX_RECORD);
            ReturnDictionary.Add("BOOT_ERROR_HEX_CONVERSION", BOOT_ERROR_HEX_CONVERSION);
            ReturnDictionary.Add("BOOT_ERROR_ADDRESS_JUMP_BACKWARDS", BOOT_ERROR_ADDRESS_JUMP_BACKWARDS);
            ReturnDictionary.Add("BOOT_ERROR_FLASH_STORE", BOOT_ERROR_FLASH_STORE);

            return ReturnDictionary;
        }

        /// <summary>
        /// Returns the array given to the constructor, or null if it was rejected as too short.
        /// </summary>
        public byte[] getRawBytes()
        {
            return mRawBytes;
        }

        /// <summary>
        /// Lists the names of the set flags with underscores turned into spaces, joined by " | ".
        /// With MOTOR_X_DISTANCE_TOO_BIG and NXP_NOT_ALIVE set, the text holds "MOTOR X DISTANCE
        /// TOO BIG" and "NXP NOT ALIVE" with " | " between them. With no flag set, or after a
        /// rejected buffer, the result is an empty string.
        /// </summary>
        public override string ToString()
        {
            string ReturnString = string.Empty;

            foreach (var kp in getDictionary())
            {
                if (kp.Value)
                {
                    // The separator is added only once something is already in the string, so the
                    // first name has none in front of it.
                    ReturnString += string.IsNullOrEmpty(ReturnString) ? "" : " | ";
                    ReturnString += kp.Key.Replace('_', ' ');
                }
            }

            return ReturnString;
        }
    }
}
