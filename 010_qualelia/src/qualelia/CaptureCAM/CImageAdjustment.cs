/*
 * Wraps four image adjustments of a graph that is reached through a native pointer. Each property
 * keeps a nominal value in [-1, 1]. Initialize reads the property's native minimum, maximum and
 * default. Each later set converts the nominal value into the native range and sends it through
 * Module1. CImageAdjustment builds the four properties with distinct single-bit property codes,
 * and InitializeRanges fills in all their ranges.
 */
using System;

namespace qualelia.CaptureCAM
{
    public class CImageAdjustmentProperty
    {
		private float			 fNominalValue;
		private float			 fMaximum;	//Max value
		private float			 fMinimum;	//Min value
		private float			 fDefault;	//Default value

		private unsafe CDSGraphManager * pGraph;
		private int				 dwProperty;
		
		public unsafe CImageAdjustmentProperty(int dwProperty, void * pGraph)
		{
			this.dwProperty = dwProperty;
            this.pGraph = (CDSGraphManager*)pGraph;
            fNominalValue = 0;
		}

        public float Value
        {
            set
            {
                SetValue(value, false);
            }
            get
            {
                return fNominalValue;
            }
        }

        private EventHandler valueChanged;

		internal unsafe void Initialize()
		{
            // Until this runs the range fields stay 0, so GetScaledValue returns 0.
            fMinimum = Module1.get_ImageAdjustmentMinimum(pGraph, (uint)dwProperty);
            fMaximum = Module1.get_ImageAdjustmentMaximum(pGraph, (uint)dwProperty);
            fDefault = Module1.get_ImageAdjustmentDefault(pGraph, (uint)dwProperty);
            GC.KeepAlive(this);
		}

		internal float GetScaledValue()
		{			
			if( fMaximum - fMinimum == 0 )
                return 0.0f;
			
			float tnorm	 = fDefault - fMinimum;
			float tdenom = fMaximum - fMinimum;
			// Maps the nominal value around the default. With minimum 0, maximum 100 and default
			// 50, a value of 0 gives 0 + 50 + 0 = 50, 1 gives 100 and -1 gives 0.
			return fNominalValue * tnorm + fMaximum * tnorm / tdenom + fMinimum * tnorm / tdenom;
		}
		
		internal unsafe void SetValue(float value, bool silent)
		{
            // Out-of-range input is clamped, so 2.5 is stored as 1. The graph is still updated
            // when silent is true.
            fNominalValue = Math.Max(-1f, Math.Min(1f, value));
            if (!silent && valueChanged != null)
                valueChanged(this, EventArgs.Empty);

            if (pGraph != null)
            {
                Module1.set_ImageAdjustment(pGraph, (uint)dwProperty, GetScaledValue());
                GC.KeepAlive(this);
            }
		}
    }

	public class CImageAdjustment
	{
		public CImageAdjustmentProperty Brightness;
		public CImageAdjustmentProperty Contrast;
		public CImageAdjustmentProperty Hue;
		public CImageAdjustmentProperty Saturation;
        
        public unsafe CImageAdjustment(CCPlayer player, void * pGraph)
        {
			Brightness = new CImageAdjustmentProperty(1, pGraph);
			Contrast   = new CImageAdjustmentProperty(2, pGraph);
			Hue		   = new CImageAdjustmentProperty(4, pGraph);
			Saturation = new CImageAdjustmentProperty(8, pGraph);
		}

		public void InitializeRanges()
		{	
			Brightness.Initialize();
			Contrast.Initialize();
			Hue.Initialize();
			Saturation.Initialize();
            GC.KeepAlive(this);
		}
	}
}
