/*
 * Holds six server time values, one per work kind.
 */
using System.Linq;

public class WorkDataGetServerTime
{
     public long GetServer_Training{ get; set; }
     public long GetServer_Adventure{get;set;}
     public long GetServer_Exam{ get; set;}
     public long GetServerSubMission1{get;set;}
     public long GetServerSubMission2{get;set;}
     public long GetServerSubMission3{get;set;}

     /// <summary>
     /// Returns the largest of the six through LINQ Max; unset properties count as 0, so all unset
     /// gives 0.
     /// </summary>
     public long GetVaildMaxTime()
     {
         long[] tempArray = new long[6] {GetServer_Training,GetServer_Adventure,GetServer_Exam,GetServerSubMission1, GetServerSubMission2, GetServerSubMission3 };
          
         long maxnumber = tempArray.Max();

         return maxnumber;
     }
}
