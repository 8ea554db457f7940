/*
 * Command objects that each carry one value (a time, an alpha, a torque byte, a print image or an
 * X/Y position) and describe themselves as text through getStringDescription. SendDataCommand
 * rearranges every image row into a 768-bit layout when it is built, so getData returns converted
 * rows, not the input rows.
 */
using Veldetro.Utility.BitArray;
using System.Drawing;
using System;

namespace Veldetro.PrintingComponent.Commands
{
    /// <summary>
    /// Base type whose only shared member is the text description; callers read each payload
    /// through the subclass's own getter.
    /// </summary>
    public abstract class PrinterCommand
    {
        public abstract string getStringDescription();
    }

    public class BurnTimeCommand : PrinterCommand
    {
        private UInt16 mBurnTime;

        public BurnTimeCommand(UInt16 tmpBurnTime)
        {
            mBurnTime = tmpBurnTime;
        }

        public override string getStringDescription()
        {
            return "BurnTime: " + mBurnTime;
        }

        public UInt16 getBurnTime()
        {
            return mBurnTime;
        }
    }

    public class BurnAlphaCommand : PrinterCommand
    {
        private UInt16 mBurnAlpha;

        public BurnAlphaCommand(UInt16 tmpBurnAlpha)
        {
            mBurnAlpha = tmpBurnAlpha;
        }

        public override string getStringDescription()
        {
            return "BurnAlpha: " + mBurnAlpha;
        }

        public UInt16 getBurnAlpha()
        {
            return mBurnAlpha;
        }
    }

    public class TorqueForceCommand : PrinterCommand
    {
        private byte mTorque;

        public TorqueForceCommand(byte tmpTorque)
        {
            mTorque = tmpTorque;
        }

        public override string getStringDescription()
        {
            return "T ," + mTorque;
        }

        public byte getTorque()
        {
            return mTorque;
        }
    }

    public class SendDataCommand : PrinterCommand
    {
        private byte[][] mData;
        private UInt16 mNumberOfLines;

        /// <summary>
        /// mData gets one converted row per input row; tmpNumberOfLines is stored as given and not
        /// checked against the row count.
        /// </summary>
        public SendDataCommand(byte[][] tmpData, UInt16 tmpNumberOfLines)
        {
            int index = 0;
            mData = new byte[tmpData.GetLength(0)][];

            foreach (byte[] arr in tmpData)
            {
                mData[index++] = ConvertPrintByte84ToByte96(arr);
            }

            mNumberOfLines = tmpNumberOfLines;
        }

        public override string getStringDescription()
        {
            string ReturnString = "PRINT ";
            // Each pass appends the first byte of every row, then a line break; the break at i > 2
            // caps the text at four passes, so 10 lines give four passes and 0 lines give just
            // "PRINT ".
            for (int i = 0; i < mNumberOfLines; i++)
            {
                for (int j = 0; j < mData.GetLength(0); j++)
                {
                    ReturnString += (uint)mData[j][0] + ", ";
                }

                ReturnString += "\r\n";
                if (i > 2)
                {
                    break;
                }
            }

            return ReturnString;
        }

        public byte[][] getData()
        {
            return mData;
        }

        public UInt16 getNumberOfLines()
        {
            return mNumberOfLines;
        }

        /// <summary>
        /// Reads input bits up to index 671, so each row must hold at least 672 bits; the result
        /// has 768 bits, 192 for the first block and then 576 interleaved.
        /// </summary>
        private byte[] ConvertPrintByte84ToByte96(byte[] InputDataArray)
        {
            BitArrayAPI BitArray = new BitArrayAPI(InputDataArray);

            BitArrayAPI RotatedBitArray = new BitArrayAPI(768);

            //First 192 columns are 96x384 -> rotate by -90deg
            for (int x = 0; x < 96; x++)
            {
                // Even positions take input bits 383 down to 288 in reverse, and odd positions are
                // cleared: x = 0 sets out[0] = in[383], x = 95 sets out[190] = in[288].
                RotatedBitArray[x * 2 + 0] = BitArray[383 - x];
                RotatedBitArray[x * 2 + 1] = false;
            }

            //0-287: Head1, 288-575: Head2, 576-671: Head3, 672-767: Head4
            for (int x = 0; x < 288; x++)
            {
                // Interleaves two reversed 288-bit runs, even positions from in[287..0] and odd
                // ones from in[671..384]: x = 0 writes out[192] = in[287] and out[193] = in[671],
                // and x = 287 fills out[766] and out[767].
                RotatedBitArray[192 + x * 2 + 0] = BitArray[287 - x];
                RotatedBitArray[192 + x * 2 + 1] = BitArray[287 - x + 384];
            }

            return RotatedBitArray.GetBytes();
        }
    }

    public class MoveCommand : PrinterCommand
    {
        private int x;
        private int y;

        public MoveCommand(int tmpX, int tmpY)
        {
            x = tmpX;
            y = tmpY;
        }

        public override string getStringDescription()
        {
            return "MOV " + x + ", " + y + "\r\n";
        }

        public Point getPosition()
        {
            return new Point(x, y);
        }
    }
}
