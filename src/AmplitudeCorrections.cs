/*
 * Computes an amplitude correction at a frequency by summing the values that every enabled,
 * port-matching correction table gives there. The abstract base holds the interpolation engine.
 * For one table it rounds the frequencies, inserts the (frequency, value) pairs into an ascending
 * list, finds the bracketing pair with a halving-step search, and interpolates linearly in
 * frequency or in 10·log10 of frequency, clamping outside the table. The two derived classes
 * differ in which system parameter set they read and how they map an input port to a correction
 * port. Each public call reloads all tables, then, per table, sets the interpolation mode and
 * clears the shared list before asking the base for a value, and that order must be kept.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.GPSA;
using Agilent.SA.Types;
using Agilent.SA.Utils;


namespace Agilent.SA.MAC
{
	/// <summary>
	/// Base class for AmplitudeCorrections and MPAdapterAmplitudeCorrections
	/// </summary>
    public abstract class AmplitudeCorrectionsBase
    {
        /// <summary>
        /// Working list of points for the one table being evaluated, kept sorted by ascending X. It
        /// is rebuilt from m_x/m_y on each evaluation, so it must be empty on entry; the derived
        /// classes clear it before every table.
        /// </summary>
        protected List<XYPair> m_array = new List<XYPair>();

        #region GetCorrectionValue

        /// <summary>
        /// Builds the sorted point list for table correctionNumber and interpolates it at
        /// frequency. Reads m_logFreq, so the caller must set it for this table first.
        /// </summary>
        protected double GetCorrectionValue(double frequency, int correctionNumber)
        {
            // The list must be filled before YatX runs, because with an empty list YatX returns 0.
            SortArrayOfCorrectionsIntoOrder(correctionNumber);
            return YatX(frequency);
        }

        /// <summary>
        /// Copies table correctionNumber into m_array as pairs, keeping ascending X order through
        /// AddCorrectionsToArray. The table's input arrays need not be sorted.
        /// </summary>
        private void SortArrayOfCorrectionsIntoOrder(int correctionNumber)
        {
            // correctionNumber must be a valid index into both m_x and m_y.
            double[] x = m_x[correctionNumber];
            double[] y = m_y[correctionNumber];

            for (int n = 0; n < x.Length; n++)
            {
                // Rounds frequencies to whole numbers in the array held by m_x itself. Math.Round
                // rounds midpoints to even, so 2.5 becomes 2 and 3.5 becomes 4.
                x[n] = Math.Round(x[n]);
            }

            // Rounding has already happened when this check runs. On a length mismatch no pairs
            // are added, m_array stays empty, and the table contributes 0.
            if (x.Length != y.Length)
                return;

            for (int i = 0; i < x.Length; i++)
            {
                XYPair pair = new XYPair();
                pair.X = x[i];
                pair.Y = y[i];

                // Each insert keeps the list sorted, so FindX can search it for the next pair.
                AddCorrectionsToArray(pair);
            }
        }
        #region YatX and other methods to support it

        /// <summary>
        /// Converts a frequency to 10·log10 of its value for log-frequency interpolation.
        /// Math.Log10(0) returns negative infinity.
        /// </summary>
        private double ToDB(double x)
        {
            return (10 * Math.Log10(x));
            
        }

        /// <summary>
        /// Returns the table value at x. It clamps to the first or last Y outside the table,
        /// returns Y directly on an exact X match, and otherwise interpolates between points i and
        /// i+1 found by FindX.
        /// </summary>
        private double YatX(double x)
        {
            double y = 0;
            int i = FindX(x);
            int arrayCount = m_array.Count;

            // FindX returns -1 for an empty list or for x below the first X or above the last X.
            if (i == -1) // Out of Range, underflow or overflow
            {
               if (arrayCount != 0 ) // not array not empty
               {
                    // Below the first X the first Y is held flat. For points at 100 and 200, x =
                    // 50 returns Y(100).
                    if (x < m_array[0].X)
                    {
                        return m_array[0].Y;
                    }
                    else if (x > m_array[arrayCount - 1].X)
                    {
                        return m_array[arrayCount - 1].Y;
                    }
                    else
                    {
                        // Neither clamp case matched although FindX reported out of range, so a
                        // debug assertion fires and 0 is returned.
                        AssertUtil.DebugAssert("AmplitudeCorrection", false, "Unknow x value");
                        return 0; // Unknown x value.  Should never get here
                    }  			 
				}
               else // empty
               {
                    return 0; // empty array, maybe should aseert in this condition.
               }
             }


            // An exact hit also covers x equal to the last X. In that case FindX returns the last
            // index, and reading i+1 below would run past the list.
            if (x == m_array[i].X)
            {
                return m_array[i].Y;
            }
            else
            {
                // m_logFreq is set by the caller from this table's interpolation setting.
                if (m_logFreq)
                {
                    // Interpolates on a log-frequency axis. For (100, 1.0) and (200, 3.0) at x =
                    // 150, the ratio is log10(1.5)/log10(2) ≈ 0.585, giving y ≈ 2.17.
                    y = m_array[i].Y + ((m_array[i + 1].Y - m_array[i].Y) * (ToDB(x) - ToDB(m_array[i].X))) / (ToDB(m_array[i + 1].X) - ToDB(m_array[i].X));
                }
                else
                {
                    // Interpolates linearly. For (100, 1.0) and (200, 3.0) at x = 150, y = 1 +
                    // 2·50/100 = 2.0.
                    y = m_array[i].Y + ((m_array[i + 1].Y - m_array[i].Y) * (x - m_array[i].X)) / (m_array[i + 1].X - m_array[i].X);
                }

                return y;
            }
		}

        /// <summary>
        /// Requires a non-empty list. Both callers check Count first.
        /// </summary>
        private double LastX
        {
            get
            {
                return m_array[m_array.Count - 1].X;
            }
        }

        /// <summary>
        /// Inserts one pair so the list stays in ascending X order. A pair whose X equals an
        /// existing X goes after it.
        /// </summary>
        private void AddCorrectionsToArray(XYPair addition)
        {
            // Appending is the fast path for input that is already ascending, and it also handles
            // the first pair. The Count test short-circuits before LastX is read on an empty list.
            if ((m_array.Count == 0) || ((addition.X >= LastX)))
            {
                m_array.Add(addition);
            }
            else
            {
                // When addition.X is below the first X, FindX returns -1 and the insert lands at
                // index 0. Otherwise index is the last point with X ≤ addition.X. For X values
                // [100, 300], adding 200 gives index 0 and an insert at 1.
                int index = FindX(addition.X);
                m_array.Insert(index + 1, addition);
            }
        }

        /// <summary>
        /// Returns index i with m_array[i].X ≤ x &lt; m_array[i+1].X. It returns the last index
        /// when x equals the last X, and -1 when the list is empty or x is out of range. It depends
        /// on the list being sorted.
        /// </summary>
        private int FindX(double x)
        {
            int size = m_array.Count;
            int treeLocation;
            int treeOffset;
            int treeMax;

            int lastIndex = size - 1;

            // size == 0 is tested first, so m_array[0] and LastX are never read on an empty list.
            if((size == 0)|| (x < m_array[0].X) || (x > LastX ))
			{
				return -1;
			}
            // Lists of one or two points are answered directly, because the search below needs at
            // least three.
            switch (size)
            {
                case 1 :
                    return 0;
                case 2 :                                
                    if (x == m_array[1].X)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
            }
            treeMax = lastIndex;
            // The search starts at the middle with a step of about a quarter of the size, at least
            // 1, and halves the step after each move.
            treeLocation = size / 2;
            treeOffset = treeLocation / 2;
            if (treeOffset < 1)
            {
                treeOffset = 1;
            }

            // The loop runs until x lies in [X[loc], X[loc+1]). For X values [0, 10, 20, 30, 40]
            // and x = 35: loc starts at 2, moves to 3, and stops because 30 ≤ 35 < 40.
            while ((m_array[treeLocation].X > x) || (m_array[treeLocation + 1].X <= x))
            {
                if (m_array[treeLocation].X > x)
                {
                    treeLocation = treeLocation - treeOffset;
                }
                else
                {
                    treeLocation = treeLocation + treeOffset;
                }
                // Reaching the last index happens only when x equals the last X. The break stops
                // the loop before m_array[loc+1] is read past the end. For x = 40 above, loc goes
                // 2, 3, 4 and returns 4.
                if (treeLocation >= treeMax)
                {
                    treeLocation = treeMax;
                    break;
                }
                if (treeOffset > 1)
                {
                    treeOffset = treeOffset / 2;
                }
            }

            // Once the step reaches 1 it stays at 1, so the search ends as a linear walk to the
            // bracketing pair.
            return treeLocation;

        }

        #endregion

        #endregion

        #region Attributes. to read from analyzer.

        /// <summary>
        /// The source of every setting below. Each derived constructor creates it with its own
        /// parameter set name.
        /// </summary>
        protected SAInputOutputProperties m_IoSettings;
        /// <summary>
        /// Master switch. When false, the public methods return 0 without evaluating any table.
        /// </summary>
        protected bool m_applyCorrections;
        /// <summary>
        /// Per-table on/off flags, indexed like m_x.
        /// </summary>
        protected bool[] m_correctionStates;
        /// <summary>
        /// Per-table frequency arrays. m_x.Count sets how many tables are visited, and every other
        /// per-table array must have at least that many entries.
        /// </summary>
        protected List<double[]> m_x;
        /// <summary>
        /// Per-table value arrays, paired element by element with m_x. A table with a different
        /// length contributes 0.
        /// </summary>
        protected List<double[]> m_y;
        /// <summary>
        /// Per-table interpolation choice, which is copied into m_logFreq before each table is
        /// evaluated.
        /// </summary>
        protected EnumLogLin[] m_frequencyInterpolation;
        /// <summary>
        /// Selects log-frequency interpolation in YatX for the table currently being evaluated.
        /// </summary>
        protected bool m_logFreq;

        #endregion
    }

    /// <summary>
    /// Amplitude corrections class
    /// </summary>
    public class AmplitudeCorrections : AmplitudeCorrectionsBase
    {
        #region Other attributes
        /// <summary>
        /// Per-table port each correction applies to. It is compared with the converted input port.
        /// </summary>
        private RfCorrectionPort[] m_ampCorrRfPort;


        /// <summary>
        /// Per-table device settings for each RF I/O port. A table on an external port counts only
        /// when the entry for that port is preAmpOn or preAmpOff.
        /// </summary>
        private RfCorrectionRFIODevice[] m_ampCorrRFIO1Device;
        private RfCorrectionRFIODevice[] m_ampCorrRFIO2Device;
        private RfCorrectionRFIODevice[] m_ampCorrRFIO3Device;
        private RfCorrectionRFIODevice[] m_ampCorrRFIO4Device;
        private RfCorrectionRFIODevice[] m_ampCorrRFIOHdDevice;
        private RfCorrectionRFIODevice[] m_ampCorrRFIOFdDevice;
        #endregion

		/// <summary>
		/// Constructor to read the System Parameters
		/// </summary>
        public AmplitudeCorrections()
        {
            // The parameter set name chooses which stored correction tables m_IoSettings exposes.
            m_IoSettings = new SAInputOutputProperties("List Sequence AmpCor");
        }


        /// <summary>
        /// Returns the sum of all matching tables' values at frequency for rfInputPort, or 0 when
        /// corrections are off or nothing matches.
        /// </summary>
        public double GetAmplitudeCorrection(double frequency, RfInputPort rfInputPort)
        {
            // Reloads the parameter values so that settings changed since the last call are seen.
            m_IoSettings.CopySystemParameterValues();  // for UnitTest, which updates the SP values using SCPI

            #region read attributes from System Parameters

            // All arrays are re-read on every call. The loop below indexes them all with the same
            // table index.
            m_applyCorrections = m_IoSettings.AmpcorApplyCorrections;
            m_correctionStates = m_IoSettings.AmpcorState;
            m_ampCorrRfPort = m_IoSettings.AmpcorRfPort;
            m_ampCorrRFIO1Device = m_IoSettings.AmpcorRFIO1Device;
            m_ampCorrRFIO2Device = m_IoSettings.AmpcorRFIO2Device;
            m_ampCorrRFIO3Device = m_IoSettings.AmpcorRFIO3Device;
            m_ampCorrRFIO4Device = m_IoSettings.AmpcorRFIO4Device;
            m_ampCorrRFIOHdDevice = m_IoSettings.AmpcorRFIOHDDevice;
            m_ampCorrRFIOFdDevice = m_IoSettings.AmpcorRFIOFDDevice;
            m_frequencyInterpolation = m_IoSettings.AmpcorFrequencyInterpolation;
            m_x = m_IoSettings.AmpcorX;
            m_y = m_IoSettings.AmpcorY;
            #endregion read attributes from System Parameters

			#region convert enum
            // Ports not listed below keep the internal default and therefore match internal-port
            // tables.
            RfCorrectionPort convertedRfInputPort = RfCorrectionPort.rfCorrectionInternal;
            if (rfInputPort == RfInputPort.rfInputInternal)
            {
                convertedRfInputPort = RfCorrectionPort.rfCorrectionInternal;
            }
            else if (rfInputPort == RfInputPort.rfIOInput1)
            {
                convertedRfInputPort = RfCorrectionPort.rfCorrectionRFIO1;
            }
            else if (rfInputPort == RfInputPort.rfIOInput2)
            {
                convertedRfInputPort = RfCorrectionPort.rfCorrectionRFIO2;
            }
            else if (rfInputPort == RfInputPort.rfIOInput3)
            {
                convertedRfInputPort = RfCorrectionPort.rfCorrectionRFIO3;
            }
            else if (rfInputPort == RfInputPort.rfIOInput4)
            {
                convertedRfInputPort = RfCorrectionPort.rfCorrectionRFIO4;
            }
            else if (rfInputPort == RfInputPort.rfInputHeadDetect)
            {
                convertedRfInputPort = RfCorrectionPort.rfCorrectionHD;
            }
            else if (rfInputPort == RfInputPort.rfInputFreqDetect)
            {
                convertedRfInputPort = RfCorrectionPort.rfCorrectionFD;
            }
            #endregion convert enum

			#region CalculateCorrections
			double correction;
            // With corrections off, no table is evaluated and the result is exactly 0.
            if (!m_applyCorrections)
            {
                correction = 0.0;
			}
			else
            {
                // for every correction, find out its state and calculate amplitude correction value
                int count = m_x.Count;
                correction = 0;
                // Contributions add up. Two matching tables giving 1.5 and -0.5 at this frequency
                // yield 1.0.
                for (int i = 0; i < count; i++)
                {
                    // Must be set before GetCorrectionValue, which reads it inside YatX.
                    m_logFreq = m_frequencyInterpolation[i] == EnumLogLin.kLogFreq;
                    // Cleared for every table, even a disabled one, so the next evaluation starts
                    // from an empty list.
                    m_array.Clear();

                    if (m_correctionStates[i])
                    {
                        // Only tables assigned to the same port as the input are considered.
                        if (m_ampCorrRfPort[i] == convertedRfInputPort)
                        {
                            // Because && binds tighter than ||, each device test is paired with
                            // its own port. The internal port matches with no device condition.
                            if ((m_ampCorrRFIO1Device[i] == RfCorrectionRFIODevice.preAmpOn ||
                                m_ampCorrRFIO1Device[i] == RfCorrectionRFIODevice.preAmpOff) && convertedRfInputPort == RfCorrectionPort.rfCorrectionRFIO1 ||
                                (m_ampCorrRFIO2Device[i] == RfCorrectionRFIODevice.preAmpOn ||
                                m_ampCorrRFIO2Device[i] == RfCorrectionRFIODevice.preAmpOff) && convertedRfInputPort == RfCorrectionPort.rfCorrectionRFIO2 ||
                                (m_ampCorrRFIO3Device[i] == RfCorrectionRFIODevice.preAmpOn ||
                                m_ampCorrRFIO3Device[i] == RfCorrectionRFIODevice.preAmpOff) && convertedRfInputPort == RfCorrectionPort.rfCorrectionRFIO3 ||
                                (m_ampCorrRFIO4Device[i] == RfCorrectionRFIODevice.preAmpOn ||
                                m_ampCorrRFIO4Device[i] == RfCorrectionRFIODevice.preAmpOff) && convertedRfInputPort == RfCorrectionPort.rfCorrectionRFIO4 ||
                                (m_ampCorrRFIOHdDevice[i] == RfCorrectionRFIODevice.preAmpOn ||
                                m_ampCorrRFIOHdDevice[i] == RfCorrectionRFIODevice.preAmpOff) && convertedRfInputPort == RfCorrectionPort.rfCorrectionHD ||
                                (m_ampCorrRFIOFdDevice[i] == RfCorrectionRFIODevice.preAmpOn ||
                                m_ampCorrRFIOFdDevice[i] == RfCorrectionRFIODevice.preAmpOff) && convertedRfInputPort == RfCorrectionPort.rfCorrectionFD ||
                                convertedRfInputPort == RfCorrectionPort.rfCorrectionInternal)
                            {
                                // Evaluates table i at frequency and adds it to the running total.
                                correction +=  GetCorrectionValue(frequency, i);
                            }
                        } // (amp_Corr_Rf_Port[i] == convertedRfInputPort)
                    } // if (m_correctionStates[i])
                } // for (int i = 0; i < count;i++ )
			} // if (!m_applyCorrections )

            #endregion CalculateCorrections

            return correction;
        }
    }

    /// <summary>
    /// MP Adapter Amplitude corrections class
    /// </summary>
    public class MPAdapterAmplitudeCorrections : AmplitudeCorrectionsBase
    {
        #region Other attributes

    	/// <summary>
    	/// When false, the adapter correction is 0 whatever the other settings are.
    	/// </summary>
    	private bool m_useMPAdapter;

        //*********************************************************
        private MPAdapterRfCorrectionPort[] m_mpAdapterampCorrRfPort;
        
        /// <summary>
        /// Per-table device settings. RFIO0 is paired with the adapter's internal correction port,
        /// and RFIO1 to RFIO7 with the matching RFIO ports.
        /// </summary>
        private RfCorrectionRFIODevice[] m_mpAdapterampCorrRFIO0Device;
        private RfCorrectionRFIODevice[] m_mpAdapterampCorrRFIO1Device;
        private RfCorrectionRFIODevice[] m_mpAdapterampCorrRFIO2Device;
        private RfCorrectionRFIODevice[] m_mpAdapterampCorrRFIO3Device;
        private RfCorrectionRFIODevice[] m_mpAdapterampCorrRFIO4Device;
        private RfCorrectionRFIODevice[] m_mpAdapterampCorrRFIO5Device;
        private RfCorrectionRFIODevice[] m_mpAdapterampCorrRFIO6Device;
        private RfCorrectionRFIODevice[] m_mpAdapterampCorrRFIO7Device;
        #endregion

        /// <summary>
        /// Constructor to read the System Parameters
        /// </summary>
        public MPAdapterAmplitudeCorrections()
        {
            // Uses its own parameter set, separate from the one AmplitudeCorrections reads.
            m_IoSettings = new SAInputOutputProperties("List Sequence MPAdapterAmpCor");
        }


        /// <summary>
        /// Sums matching adapter correction tables at frequency for the given adapter input. It
        /// returns 0 if the adapter is unused, corrections are off, or nothing matches.
        /// </summary>
        public double GetMPAdapterAmplitudeCorrection(double frequency, MultiportAdapterInputPort mpAdapterInputport)
        {
            #region read attributes from System Parameters

            // Unlike GetAmplitudeCorrection, this method reads properties without calling
            // CopySystemParameterValues first.
            m_useMPAdapter = m_IoSettings.UseMPAdapter;
            m_applyCorrections = m_IoSettings.MPAdapterAmpcorApplyCorrections;
            m_correctionStates = m_IoSettings.MPAdapterAmpcorState;
            m_mpAdapterampCorrRfPort = m_IoSettings.MPAdapterAmpcorRfPort;
            m_mpAdapterampCorrRFIO0Device = m_IoSettings.MPAdapterAmpcorRFIO0Device;
            m_mpAdapterampCorrRFIO1Device = m_IoSettings.MPAdapterAmpcorRFIO1Device;
            m_mpAdapterampCorrRFIO2Device = m_IoSettings.MPAdapterAmpcorRFIO2Device;
            m_mpAdapterampCorrRFIO3Device = m_IoSettings.MPAdapterAmpcorRFIO3Device;
            m_mpAdapterampCorrRFIO4Device = m_IoSettings.MPAdapterAmpcorRFIO4Device;
            m_mpAdapterampCorrRFIO5Device = m_IoSettings.MPAdapterAmpcorRFIO5Device;
            m_mpAdapterampCorrRFIO6Device = m_IoSettings.MPAdapterAmpcorRFIO6Device;
            m_mpAdapterampCorrRFIO7Device = m_IoSettings.MPAdapterAmpcorRFIO7Device;
            m_frequencyInterpolation = m_IoSettings.MPAdapterAmpcorFrequencyInterpolation;
            m_x = m_IoSettings.MPAdapterAmpcorX;
            m_y = m_IoSettings.MPAdapterAmpcorY;
            #endregion read attributes from System Parameters
			#region convert enum

            // Adapter inputs that are not listed keep the internal default.
            MPAdapterRfCorrectionPort convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionInternal;
            switch (mpAdapterInputport)
            {
                case MultiportAdapterInputPort.mpAdapterInputRFIO1:
                    // Numbering is shifted by one: adapter input RFIO1 maps to the internal port,
                    // RFIO2 to RFIO1, and so on up to RFIO8 mapping to RFIO7.
                    convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionInternal;
                    break;
                case MultiportAdapterInputPort.mpAdapterInputRFIO2:
                    convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO1;
                    break;
                case MultiportAdapterInputPort.mpAdapterInputRFIO3:
                    convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO2;
                    break;
                case MultiportAdapterInputPort.mpAdapterInputRFIO4:
                    convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO3;
                    break;
                case MultiportAdapterInputPort.mpAdapterInputRFIO5:
                    convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO4;
                    break;
                case MultiportAdapterInputPort.mpAdapterInputRFIO6:
                    convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO5;
                    break;
                case MultiportAdapterInputPort.mpAdapterInputRFIO7:
                    convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO6;
                    break;
                case MultiportAdapterInputPort.mpAdapterInputRFIO8:
                    convertedRfInputPort = MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO7;
                    break;
            }

            #endregion convert enum

            #region CalculateCorrections
            double correction;
            // Both the adapter switch and the master switch must be on before any table is
            // evaluated.
            if (!m_applyCorrections || !m_useMPAdapter)
			{
				correction =   0.0;
			}
			else
            {
                // for every correction, find out its state and calculate amplitude correction value
                int count = m_x.Count;
                correction = 0;
                for (int i = 0; i < count; i++)
                {
                    // Per-table mode and a cleared list, in the same order as
                    // AmplitudeCorrections, because GetCorrectionValue depends on both.
                    m_logFreq = m_frequencyInterpolation[i] == EnumLogLin.kLogFreq;
                    m_array.Clear();

                    if (m_correctionStates[i])
                    {
                        if (m_mpAdapterampCorrRfPort[i] == convertedRfInputPort)
                        {
                            // Unlike the non-adapter class, the internal port also needs a device
                            // condition, on the RFIO0 entry.
                            if ((m_mpAdapterampCorrRFIO0Device[i] == RfCorrectionRFIODevice.preAmpOn
                                || m_mpAdapterampCorrRFIO0Device[i] == RfCorrectionRFIODevice.preAmpOff) 
                                && (convertedRfInputPort == MPAdapterRfCorrectionPort.MPAdapterRfCorrectionInternal)
                                || (m_mpAdapterampCorrRFIO1Device[i] == RfCorrectionRFIODevice.preAmpOn 
                                || m_mpAdapterampCorrRFIO1Device[i] == RfCorrectionRFIODevice.preAmpOff) 
                                && convertedRfInputPort == MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO1
                                || (m_mpAdapterampCorrRFIO2Device[i] == RfCorrectionRFIODevice.preAmpOn 
                                || m_mpAdapterampCorrRFIO2Device[i] == RfCorrectionRFIODevice.preAmpOff) 
                                && convertedRfInputPort == MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO2
                                || (m_mpAdapterampCorrRFIO3Device[i] == RfCorrectionRFIODevice.preAmpOn 
                                || m_mpAdapterampCorrRFIO3Device[i] == RfCorrectionRFIODevice.preAmpOff) 
                                && convertedRfInputPort == MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO3
                                || (m_mpAdapterampCorrRFIO4Device[i] == RfCorrectionRFIODevice.preAmpOn 
                                || m_mpAdapterampCorrRFIO4Device[i] == RfCorrectionRFIODevice.preAmpOff) 
                                && convertedRfInputPort == MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO4
                                || (m_mpAdapterampCorrRFIO5Device[i] == RfCorrectionRFIODevice.preAmpOn 
                                || m_mpAdapterampCorrRFIO5Device[i] == RfCorrectionRFIODevice.preAmpOff) 
                                && convertedRfInputPort == MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO5
                                || (m_mpAdapterampCorrRFIO6Device[i] == RfCorrectionRFIODevice.preAmpOn 
                                || m_mpAdapterampCorrRFIO6Device[i] == RfCorrectionRFIODevice.preAmpOff) 
                                && convertedRfInputPort == MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO6
                                || (m_mpAdapterampCorrRFIO7Device[i] == RfCorrectionRFIODevice.preAmpOn 
                                || m_mpAdapterampCorrRFIO7Device[i] == RfCorrectionRFIODevice.preAmpOff) 
                                && convertedRfInputPort == MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO7)
                            {
                                // Evaluates table i and adds it to the running total.
                                correction +=   GetCorrectionValue(frequency, i);
                            }
                        } //if (m_mpAdapterampCorrRfPort[i] == convertedRfInputPort)								
                    } // if (m_correctionStates[i])
                } // for (int i = 0; i < count;i++)
            } // if (!m_applyCorrections || !m_useMPAdapter)

            #endregion CalculateCorrections

            // The total is the plain sum of the matching tables' interpolated Y values.
            return correction;
        }
    }
}
