/*
 * Holds three ushort step sizes, one each for the X, Y and Z axes, with plain get and set
 * accessors. A default instance has all three at zero.
 */
namespace Veldetro.PrintingComponent
{
    public struct StepSizes
    {
        private ushort m_xStepSize;
        public ushort xStepSize
        {
            get { return m_xStepSize; }
            set { m_xStepSize = value; }
        }

        private ushort m_yStepSize;
        public ushort yStepSize
        {
            get { return m_yStepSize; }
            set { m_yStepSize = value; }
        }

        private ushort m_zStepSize;
        public ushort zStepSize
        {
            get { return m_zStepSize; }
            set { m_zStepSize = value; }
        }
    }
}
