/*
 * Reads per-material print settings from a local SQL Server Compact database, one column per
 * method. Every getter builds the same connection string, takes the first character of the layer
 * name as the foil type, and selects one column from MaterialPrintSettings for that material and
 * foil type. It then returns the first row's value, or a fixed fallback when no row matches. Each
 * call opens and closes its own connection, so the methods share no state and can be called in any
 * order.
 */
using System;
using System.Reflection;
using System.Data.SqlServerCe;



namespace Formatic.UserInterface
{
    class CoverMaterialType
    {
      /// <summary>
      /// Same value, 0x50, that the numeric getters return when no row matches.
      /// </summary>
      public const byte NOT_VALID = 0x50;

      //CoverMaterialType and LayerName define the row, for which read the values
      private static string getConnectionString()
      {
          // The path sits under the per-user local application data folder, in a subfolder named
          // after the executing assembly's AssemblyCompanyAttribute; if that attribute is missing,
          // GetCustomAttribute returns null and reading Company throws NullReferenceException.
          string strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\" + System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttribute<System.Reflection.AssemblyCompanyAttribute>().Company + @"\Databases\Templates.sdf";


          // The connection string carries only the Data Source key with the file path.
          return "Data Source=" + strPath;
      }

      internal static byte GetTorqueForceSpine(string argCoverMaterialType, string argLayerName)
      {
          // Fallback returned when no row matches; it equals NOT_VALID.
          byte TorqueForceSpine = 0x50;

          // Only the first character of the layer name is used as FoilType, so layer names "Gold"
          // and "Green" query the same row; an empty name throws ArgumentOutOfRangeException and a
          // null one NullReferenceException.
          string strFoilType = argLayerName.Substring(0, 1);

          // Each getter opens and closes its own connection per call, so reading several settings
          // for one layer opens the database several times.
          SqlCeConnection dbcon = new SqlCeConnection(getConnectionString());
          dbcon.Open();

          SqlCeCommand dbcmd = new SqlCeCommand() { Connection = dbcon, CommandText = "SELECT TorqueSpine FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType" };
          // Parameters keep the values out of the SQL text; a null material type is matched as an
          // empty string.
          dbcmd.Parameters.AddWithValue("@MaterialType", argCoverMaterialType ?? "");
          dbcmd.Parameters.AddWithValue("@FoilType", strFoilType);
          SqlCeDataReader dbread = dbcmd.ExecuteReader();
          // Only the first matching row is read; further rows are ignored.
          if (dbread.Read())
          {
              // The column is read as a 32-bit integer and narrowed to byte; in the default
              // unchecked context only the low 8 bits survive, so a stored 300 becomes 44.
              TorqueForceSpine = (byte)dbread.GetInt32(0);
          }



          dbcon.Close();

         

          return TorqueForceSpine;
      }

      /// <summary>
      /// Same lookup as GetTorqueForceSpine but reads the Torque column; an unmatched material or
      /// foil type returns 0x50.
      /// </summary>
      internal static byte GetTorqueForce(string argCoverMaterialType, string argLayerName)
      {
          byte TorqueForce = 0x50;

          string strFoilType = argLayerName.Substring(0, 1);

          SqlCeConnection dbcon = new SqlCeConnection(getConnectionString());
          dbcon.Open();

          SqlCeCommand dbcmd = new SqlCeCommand() { Connection = dbcon, CommandText = "SELECT Torque FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType" };
          dbcmd.Parameters.AddWithValue("@MaterialType", argCoverMaterialType ?? "");
          dbcmd.Parameters.AddWithValue("@FoilType", strFoilType);
          SqlCeDataReader dbread = dbcmd.ExecuteReader();
          if (dbread.Read())
          {
              TorqueForce = (byte)dbread.GetInt32(0);
          }

          dbcon.Close();

  

          return TorqueForce;
      }

      /// <summary>
      /// Returns ushort, so stored values up to 65535 fit; the fallback is still 0x50, that is 80.
      /// </summary>
      internal static ushort GetBurnTime(string argCoverMaterialType, string argLayerName)
      {
           ushort BurnTime = 0x50;

           string strFoilType = argLayerName.Substring(0, 1);

           SqlCeConnection dbcon = new SqlCeConnection(getConnectionString());
           dbcon.Open();

           SqlCeCommand dbcmd = new SqlCeCommand() { Connection = dbcon, CommandText = "SELECT BurnTime FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType" };
           dbcmd.Parameters.AddWithValue("@MaterialType", argCoverMaterialType ?? "");
           dbcmd.Parameters.AddWithValue("@FoilType", strFoilType);
           SqlCeDataReader dbread = dbcmd.ExecuteReader();
           if (dbread.Read())
           {
               // Narrowing to ushort keeps the low 16 bits in the default unchecked context, so a
               // stored 70000 becomes 4464.
               BurnTime = (ushort)dbread.GetInt32(0);
           }

           dbcon.Close();

        
           return BurnTime;
      }

      /// <summary>
      /// Reads PrintSpeed with the same material and first-letter foil key; the result lies in the
      /// byte range 0 to 255.
      /// </summary>
      internal static byte GetPrintingSpeed(string argCoverMaterialType, string argLayerName)
      {

           byte printSpeed = 0x50;

           string strFoilType = argLayerName.Substring(0, 1);

           SqlCeConnection dbcon = new SqlCeConnection(getConnectionString());
           dbcon.Open();

           SqlCeCommand dbcmd = new SqlCeCommand() { Connection = dbcon, CommandText = "SELECT PrintSpeed FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType" };
           dbcmd.Parameters.AddWithValue("@MaterialType", argCoverMaterialType ?? "");
           dbcmd.Parameters.AddWithValue("@FoilType", strFoilType);
           SqlCeDataReader dbread = dbcmd.ExecuteReader();
           if (dbread.Read())
           {
               printSpeed = (byte)dbread.GetInt32(0);
           }

           dbcon.Close();


           
           return printSpeed;
      }

      /// <summary>
      /// Reads MotorSpeed, with the same fallback and byte narrowing as the other byte getters.
      /// </summary>
      internal static byte GetMotorSpeed(string argCoverMaterialType, string argLayerName)
      {

          byte motorSpeed = 0x50;

          string strFoilType = argLayerName.Substring(0, 1);

          SqlCeConnection dbcon = new SqlCeConnection(getConnectionString());
          dbcon.Open();

          SqlCeCommand dbcmd = new SqlCeCommand() { Connection = dbcon, CommandText = "SELECT MotorSpeed FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType" };
          dbcmd.Parameters.AddWithValue("@MaterialType", argCoverMaterialType ?? "");
          dbcmd.Parameters.AddWithValue("@FoilType", strFoilType);
          SqlCeDataReader dbread = dbcmd.ExecuteReader();
          if (dbread.Read())
          {
              motorSpeed = (byte)dbread.GetInt32(0);
          }

          dbcon.Close();



          return motorSpeed;
      }


      /// <summary>
      /// Reads TempAlpha as a ushort, with the same key and fallback as GetBurnTime.
      /// </summary>
      internal static ushort GetTempAlpha(string argCoverMaterialType, string argLayerName)
      {
           ushort TempAlpha = 0x50;

           string strFoilType = argLayerName.Substring(0, 1);

           SqlCeConnection dbcon = new SqlCeConnection(getConnectionString());
           dbcon.Open();

           SqlCeCommand dbcmd = new SqlCeCommand() { Connection = dbcon, CommandText = "SELECT TempAlpha FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType" };
           dbcmd.Parameters.AddWithValue("@MaterialType", argCoverMaterialType ?? "");
           dbcmd.Parameters.AddWithValue("@FoilType", strFoilType);
           SqlCeDataReader dbread = dbcmd.ExecuteReader();
           if (dbread.Read())
           {
               TempAlpha = (ushort)dbread.GetInt32(0);
           }

           dbcon.Close();

        
           return TempAlpha;
        
      }

      /// <summary>
      /// Reads TempCenter as a ushort; a missing row and a stored value of 80 both yield 0x50.
      /// </summary>
      internal static ushort GetTempCenter(string argCoverMaterialType, string argLayerName)
      {
           ushort TempCenter = 0x50;

           string strFoilType = argLayerName.Substring(0, 1);

           SqlCeConnection dbcon = new SqlCeConnection(getConnectionString());
           dbcon.Open();

           SqlCeCommand dbcmd = new SqlCeCommand() { Connection = dbcon, CommandText = "SELECT TempCenter FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType" };
           dbcmd.Parameters.AddWithValue("@MaterialType", argCoverMaterialType ?? "");
           dbcmd.Parameters.AddWithValue("@FoilType", strFoilType);
           SqlCeDataReader dbread = dbcmd.ExecuteReader();
           if (dbread.Read())
           {
               TempCenter = (ushort)dbread.GetInt32(0);
           }

           dbcon.Close();

        
           return TempCenter;
        
      }

     

      /// <summary>
      /// Unlike the numeric getters, a missing row yields false.
      /// </summary>
      internal static bool UsePrintheadCalibration(string argCoverMaterialType, string argLayerName)
      {
           bool UsePrintheadCalibration = false;

           string strFoilType = argLayerName.Substring(0, 1);

           SqlCeConnection dbcon = new SqlCeConnection(getConnectionString());
           dbcon.Open();

           SqlCeCommand dbcmd = new SqlCeCommand() { Connection = dbcon, CommandText = "SELECT UsePrintheadCalibration FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType" };
           dbcmd.Parameters.AddWithValue("@MaterialType", argCoverMaterialType ?? "");
           dbcmd.Parameters.AddWithValue("@FoilType", strFoilType);
           SqlCeDataReader dbread = dbcmd.ExecuteReader();
           if (dbread.Read())
           {
               // Only a stored 1 counts as true; 0, 2 or any other integer gives false.
               UsePrintheadCalibration = dbread.GetInt32(0) == 1 ? true:false;
           }

           dbcon.Close();

        
           return UsePrintheadCalibration;
      }
   }
  
        
}
