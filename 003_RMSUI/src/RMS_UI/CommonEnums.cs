using System;
using System.Drawing;

namespace RMS_UI
{
    /// <summary>
    /// Holds the shared record types; the constructor does nothing and the members are nested
    /// types.
    /// </summary>
    public class CommonEnums
    {
        public CommonEnums()
        {
        }
        //Describes a Gate structure, its type, selectionstate and some user settings
        [Serializable]
        public struct Gate : ICloneable
        {
            /// <summary>
            /// Arrays are reference types, so copies of a Gate share this array unless it is
            /// replaced.
            /// </summary>
            public Microsoft.DirectX.Vector2[] GateCoordinates;                 //Gate coodinates for the form display
            public int CurrentIndexPositionOnAScanScreen;                       //Index position on the AScan for the gate, X co-ordinate        
            public double CurrentMeasurment;                                    //Current gate measurment
            public GateType GateType;                                           //Type of Gate
            public TrackingGate isTrackingGate;                                 //Type of tracking gate
            public string Name;                                                 //Gate Name
            /// <summary>
            /// Index-of fields link one gate to others, so reordering or removing gates can leave
            /// them pointing at the wrong gate.
            /// </summary>
            public int IndexofGateToMeasureFrom;                                //Index of Gate to measure IDS from
            public int IndexofGateToSubtract;                                   //Index of Gate to Subtract
            public int IndexofGateToAdd;                                        //Index of Gate to Add        
            public MathOperation MathOperation;                                 //Math operation to perform
            public float MathOperationOffset;                                   //Operation after Math Operation   
            public int IndexOfGateToCompareMin;                                 //Index of Gate to Compare Amplitude with one other gate
            public int IndexOfGateToCompareMax;                                 //Index of Gate to Compare Amplitude with one other gate
            public int IndexOfGateToRatio;                                      //Index of Gate to perform the run=atio
            public float Flank_Floating_Init_Percent_Height;                    //InitPercent Height of the Gate
            public bool Flank_FloatingGateOn;                                   //Is this gate a floating gate
            public int Flank_FloatingGateLevel;                                 //Level to sue for the floaring gate
            public float Flank_Floating_Limit;                                  //Max height Floating gate can go too.
            public int FlankOffset;                                             //Amount above/below for the flank;
            public int FlankToSelect;                                           //Flank to select
            public int DynamicPeakSelection;                                    //Direction to go in for peak selection
            public double Velocity;                                             //Velocity travel over the gate
            public System.Drawing.Color Colour;                                 //Colour of the Gate
            /// <summary>
            /// Holds the same colour as Colour as a packed AARRGGBB integer; the two are separate
            /// fields and must be kept in step by hand.
            /// </summary>
            public int ColourARGB;                                              //Colour in the AARRGGBB format        
            public bool Selected;                                               //Is this the currently selected gate?
            public int SelectedGateThickness;
            public bool UseGate;
            public float PreviousGateValue;
            public int PreviousGateIndex;
            public int Width;
            public int MeasureIndex;
            public float OffsetForPeak;                

            //Creates a clone of our gate structure.
            public object Clone()
            {
                return this;
            }

        }


        
        //To store the inspection details
        [System.Serializable]
        public struct InspectionDetails
        {
            /// <summary>
            /// Marked Serializable, so renaming or removing fields can break loading of data saved
            /// with the old layout.
            /// </summary>
            public string   User;                       //Name of User
            public string   InspectionCompany;          //Name of Inspection Company
            public string   Client;                    //Name of Client
            public string   ScanName;                  //Name of the Scan
            public int      Ref_X;                     //Reference X position
            public int      Ref_Y;                     //Reference Y postiion
            /// <summary>
            /// StartTime and StopTime default to DateTime.MinValue until they are set.
            /// </summary>
            public DateTime StartTime;                  //Start time of the inspection
            public DateTime StopTime;                   //End time of the inspection    
            public string   Logo;                       //Logo for the inspection
            public AssetType Asset_Type;                //Asset type for this inspection
            /// <summary>
            /// Start and sweep angles are in degrees and the pipe diameter in millimetres, as the
            /// names state.
            /// </summary>
            public double   Pipe_StartAngle_degrees;    //Pipe start angle
            public double   Pipe_SweepAngle_degrees;    //Pipe sweep angle
            public double   PipeDiameter_mm;             //Pipe diameter
            public string   Comment;                    //Comments left in here
            public float    TankCourse;
            public double   TankDiameter;               //Diameter of the Tank    
            public double   TankHeight;                 //Height of the tank
            public string   Annular;                    //Annular Bottom
            public string   Row;                        //Row for the scan.
            public string   Plate;                      //The plate name that you are inspecting.
            public double   ScanDirectionDegrees;       //The angle in which the scan direction is set.
            public string Notes_Asset;                  //Any Notes Left by RMS user.
        }        

        /// <summary>
        /// Serializable and contains InspectionDetails, so changing either struct's fields affects
        /// saved scan setups.
        /// </summary>
        [Serializable]
        public struct MultiChannelConfig
        {            
            public InspectionDetails                    InspectionDetails;
            public Common.ScanTravelDirection           RMS_Direction_To_Travel_Start;
            public Common.ScanTravelDirection           RMS_Direction_To_Travel;
            public Common.ScanStyle                     RMS_ScanStyle;
            /// <summary>
            /// The _in_mm fields are in millimetres; Metric records the unit setting and does not
            /// rescale these values.
            /// </summary>
            public float                                RMS_Probe_Step_in_mm;
            public float                                RMS_Probe_Width_in_mm;
            public float                                RMS_Probe_Offset_in_mm;
            public float                                RMS_Horizontal_Step_in_mm;
            /// <summary>
            /// Separate widths and lengths are held for the SC and PA variants, and each must be
            /// set on its own.
            /// </summary>
            public float                                RMS_Horizontal_Width_in_mm_SC;
            public float                                RMS_Horizontal_Width_in_mm_PA;
            public float                                RMS_Vertical_Length_in_mm_SC;
            public float                                RMS_Vertical_Length_in_mm_PA;
            public float                                RMS_Vertical_Increment_in_mm;
            public float                                RMS_Drive_Distance_Y_in_mm;
            public float                                RMS_Manual_Move_To_Position_in_mm;
            public Common.ScanHeadModel                 ScanHead;
            public int                                  SpeedOfTravel;
            public float                                RMS_ManualSpeed_in_mm;
            public Common.Measurment                    Metric;
            public int                                  Alignment_RMSHead;
            public float                                RMS_GravityStep_in_mm;
            /// <summary>
            /// RMS_GravityStep_in_mm sits alongside this flag and keeps its value even when the
            /// flag is false.
            /// </summary>
            public bool                                 RMS_GravityStep_Enabled;
            /// <summary>
            /// The _SC2 fields keep a second set of travel values apart from the main RMS ones.
            /// </summary>
            public int                                  SpeedOfTravel_SC2;
            public float                                ManualSpeed_in_mm_SC2;
            public Common.ScanTravelDirection           Direction_To_Travel_SC2;
            public float                                Drive_Distance_Y_in_mm_SC2;
            public Common.CombScanning                  RMS_CombScanning;
        }
    }
}
