/*
 * Applies the velocity response of a length-limited link between simulated objects, as described
 * by a LabObjectNewton record. Velocity_TanHuang is the entry point. For type 501 it only damps
 * this object's own velocity along the line from the record's position to a point fixed on this
 * object. For type 502 it finds the partner object by name, works out both anchor points in world
 * space and passes the pair to Velocity_TanHuang_Sub1. Both types act only when the measured
 * distance differs from the rest length in dNewtonDatas[1], and intDates[0] can switch off the
 * stretched (2) or compressed (1) case.
 */
using UnityEngine;
using System;

public partial class _MovingObject : MonoBehaviour {

/// <summary>
/// Pulls both objects' velocity components along the link toward their shared mass-weighted speed
/// by the fraction dZuNiXiShu, and keeps the perpendicular parts. Because both move toward the same
/// common speed, total momentum along the link is unchanged for any fraction. For example, masses 1
/// and 3 with signed speeds 4 and 0 give a common speed of 1. With fraction 0.5 the speeds become
/// 2.5 and 0.5, and the momentum 2.5 + 1.5 is still 4. Only the partner's rigidbody velocity is
/// written here.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Velocity_TanHuang_Sub1(double dZuNiXiShu ,
							LabObjectNewton labObjFarAway ,
							double dDistance,
							double dDistance_x , 
							double dDistance_y , 
							double dDistance_z) 
{
	// Component of this object's velocity parallel to the distance vector.
	double dx1 , dy1 , dz1 ;
	Math3D.ProjectionAinB (out dx1,
						   out dy1,
						   out dz1,
						   labObj.vx,
						   labObj.vy,
						   labObj.vz,
						   dDistance_x,
						   dDistance_y,
						   dDistance_z
		);

	// Perpendicular remainder, added back unchanged when the new velocity is built.
	double dOx1 = labObj.vx - dx1 ;
	double dOy1 = labObj.vy - dy1 ;
	double dOz1 = labObj.vz - dz1 ;

	// This is only a magnitude; the cosine sign below turns it into a signed speed along the
	// distance vector, so motions in opposite directions can be averaged.
	double dSpeed1 = Math.Sqrt ( dx1 * dx1 + dy1 * dy1 + dz1 * dz1 ) ;
	
	double dCos1 = Math3D.CosWithProjectionAB (
				 dDistance_x , 
				 dDistance_y , 
				 dDistance_z , 
				 dx1 , 
				 dy1 , 
				 dz1
				) ;

		if( dCos1 < 0 )
		{
			dSpeed1 = - dSpeed1 ;
		}

	double dx2 , dy2 , dz2 ;
	// Same split for the partner's velocity, against the same distance vector so both signed
	// speeds share one axis.
	Math3D.ProjectionAinB (out dx2 ,
	                       out dy2 ,
	                       out dz2 ,
	                       labObjFarAway.vx ,
	                       labObjFarAway.vy ,
	                       labObjFarAway.vz ,
		dDistance_x ,
		dDistance_y ,
		dDistance_z
		) ;

	double dOx2 = labObjFarAway.vx - dx2 ;
	double dOy2 = labObjFarAway.vy - dy2 ;
	double dOz2 = labObjFarAway.vz - dz2 ;

	double dSpeed2 = Math.Sqrt ( dx2 * dx2 + dy2 * dy2 + dz2 * dz2 ) ;

	double dCos2 = Math3D.CosWithProjectionAB (
		dDistance_x , 
		dDistance_y , 
		dDistance_z , 
		dx2 , 
		dy2 , 
		dz2
		);
	
		if( dCos2 < 0 )
		{
			dSpeed2 = - dSpeed2 ;
		}

		// Mass-weighted mean of the two signed speeds, the speed at which the pair's momentum
		// along the link stays the same.
		double dCommonSpeed = (
			(
				labObj.dMass * dSpeed1 + 
				labObjFarAway.dMass * dSpeed2 
			) / ( labObj.dMass + labObjFarAway.dMass ) 
		) ;

		// Dividing by dDistance, the length of the distance vector, gives a unit direction, so
		// this vector has the common speed's size and points against the distance vector when that
		// speed is negative.
		double dxa = dCommonSpeed * dDistance_x / dDistance ;
		double dya = dCommonSpeed * dDistance_y / dDistance ;
		double dza = dCommonSpeed * dDistance_z / dDistance ;

	// Fraction 0 leaves the parallel part as it was and fraction 1 sets it to the common velocity;
	// values between interpolate.
	labObj.vx = dx1 + ( dxa - dx1 ) * dZuNiXiShu + dOx1 ;

	labObj.vy = dy1 + ( dya - dy1 ) * dZuNiXiShu + dOy1 ;
	
	labObj.vz = dz1 + ( dza - dz1 ) * dZuNiXiShu + dOz1 ;
	
	
	labObjFarAway.vx = dx2 + ( dxa - dx2 ) * dZuNiXiShu + dOx2 ;
	labObjFarAway.vy = dy2 + ( dya - dy2 ) * dZuNiXiShu + dOy2 ;
	labObjFarAway.vz = dz2 + ( dza - dz2 ) * dZuNiXiShu + dOz2 ;

	// The partner's simulated velocity is copied to its rigidbody, scaled by __NewtonCommon_dScale
	// and cast to float.
	labObjFarAway.rigidbody.velocity = new Vector3(
		(float)(labObjFarAway.vx * __NewtonCommon_dScale),
		(float)(labObjFarAway.vy * __NewtonCommon_dScale),
		(float)(labObjFarAway.vz * __NewtonCommon_dScale));
	
	return ;
}

/// <summary>
/// Applies one link record to this object. A null record or an unmatched type changes nothing.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Velocity_TanHuang (LabObjectNewton labObjNewtonOther )
{
	if (labObjNewtonOther == null)
	{
		return ;
	}

	if (labObjNewtonOther.iNewtonType == 501)
	{
		// Reset to zero for both link types, before the name check decides whether this object is
		// involved.
		labObjNewtonOther.dNewtonDatas[2] = 0 ;

		double dScale = labObjNewtonOther.dNewtonDatas[3] ; 

		// With dNewtonDatas[3] = 5 and dTimeScale = 1, dScale is about 0.1, so roughly a tenth of
		// the offending velocity component is removed per call.
		dScale = dScale * 0.02f * NewtonCommon.dTimeScale ;

		// Only the first stored name is checked for this type; there is no branch for this object
		// being named second.
		if (labObjNewtonOther.strDates[0] == labObj.name) 
		{
			// The local anchor in dNewtonVector[0] is placed in world space by this object's
			// current transform, then multiplied by NewtonCommon.dScale into the units of the
			// record's x, y, z.
			Vector3 vLocalAttracted = transform.TransformPoint(new Vector3(
				(float)(labObjNewtonOther.dNewtonVector[0].x * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[0].y * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[0].z * __NewtonCommon_dScale)));

			Vector3 vAttracted = new Vector3(
				(float)(vLocalAttracted.x * NewtonCommon.dScale),
				(float)(vLocalAttracted.y * NewtonCommon.dScale),
				(float)(vLocalAttracted.z * NewtonCommon.dScale));

			double dAttractX = labObjNewtonOther.x ;
			double dAttractY = labObjNewtonOther.y ;
			double dAttractZ = labObjNewtonOther.z ;

			double ddistance1 = Math.Sqrt(
							(vAttracted.x - dAttractX) * 
							(vAttracted.x - dAttractX) + 
							(vAttracted.y - dAttractY) * 
							(vAttracted.y - dAttractY) + 
							(vAttracted.z - dAttractZ) * 
				(vAttracted.z - dAttractZ)) ;

			double dLength = labObjNewtonOther.dNewtonDatas[1] ;

			// A distance exactly equal to dLength falls through both branches and changes nothing.
			if (ddistance1 > dLength) 
			{
				// intDates[0] = 2 switches off the stretched case.
				if( labObjNewtonOther.intDates[0] != 2 )
				{
					// The vector points from the record's position to the anchor, so a projection
					// within 90 degrees of it means the anchor is moving farther away.
					double dDistance_x = vAttracted.x - dAttractX ;
					double dDistance_y = vAttracted.y - dAttractY ;
					double dDistance_z = vAttracted.z - dAttractZ ;

					double dx , dy , dz ;
					Math3D.ProjectionAinB(out dx, 
								out dy, 
								out dz, 
								labObj.vx , 
								labObj.vy , 
								labObj.vz, 
								dDistance_x, 
								dDistance_y, 
								dDistance_z);

					// A fraction dScale of the along-link velocity is removed only when that
					// component points along the distance vector.
					if (Vector3.Angle(new Vector3((float)dx, (float)dy, (float)dz),
					                  new Vector3((float)dDistance_x, (float)dDistance_y, (float)dDistance_z)) < 90f)
					{
						labObj.vx = labObj.vx - dx * dScale ;
						labObj.vy = labObj.vy - dy * dScale ;
						labObj.vz = labObj.vz - dz * dScale ;
					}
				}
			}
			else if (ddistance1 < dLength)
			{
				// intDates[0] = 1 switches off the compressed case.
				if( labObjNewtonOther.intDates[0] != 1 )
				{
					double dDistance_x = vAttracted.x - dAttractX ;
					double dDistance_y = vAttracted.y - dAttractY ;
					double dDistance_z = vAttracted.z - dAttractZ ;

					double dx , dy , dz ;
					Math3D.ProjectionAinB(out dx, 
								out dy, 
								out dz, 
								labObj.vx , 
								labObj.vy , 
								labObj.vz, 
								dDistance_x, 
								dDistance_y, 
								dDistance_z);

					// Past 90 degrees the anchor is approaching, so only motion that shortens the
					// link further is damped.
					if (Vector3.Angle(new Vector3((float)dx, (float)dy, (float)dz),
					                  new Vector3((float)dDistance_x, (float)dDistance_y, (float)dDistance_z)) > 90f)
					{
						labObj.vx = labObj.vx - dx * dScale ;
						labObj.vy = labObj.vy - dy * dScale ;
						labObj.vz = labObj.vz - dz * dScale ;
					}
				}
			}
		}
	}


	else if( labObjNewtonOther.iNewtonType == 502 )
	{
		labObjNewtonOther.dNewtonDatas[2] = 0 ;

		double dZuNiXiShu = labObjNewtonOther.dNewtonDatas[3] ;

		// The record's coefficient is scaled by 0.01 here, against 0.02 for type 501.
		dZuNiXiShu = dZuNiXiShu * 0.01f * NewtonCommon.dTimeScale ;

		if( labObjNewtonOther.strDates[0] == labObj.name )
		{
			// 取出力发起者
			LabObjectNewton  mAny = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[1]) as LabObjectNewton;

			// If the partner cannot be found, the link is skipped without changing velocities.
			if (mAny == null)
			{
				return ;
			}

			// Both objects are moved to their simulated positions so TransformPoint measures the
			// anchors where the simulation has them; only position changes, the current rotation
			// is used as is. The saved positions are put back before the distance is used.
			Vector3 vOtherPosition = mAny.gmeObj.transform.position ;
			mAny.gmeObj.transform.position = new Vector3(
				(float)(mAny.x * __NewtonCommon_dScale),
				(float)(mAny.y * __NewtonCommon_dScale),
				(float)(mAny.z * __NewtonCommon_dScale));

			Vector3 vSelfPosition = labObj.gmeObj.transform.position ;
			gameObject.transform.position = new Vector3(
				(float)(labObj.x * __NewtonCommon_dScale),
				(float)(labObj.y * __NewtonCommon_dScale),
				(float)(labObj.z * __NewtonCommon_dScale));

			// When this object is the first named end, its anchor comes from dNewtonVector[0] and
			// the partner's from dNewtonVector[1].
			Vector3 v1 = this.transform.TransformPoint(new Vector3(
				(float)(labObjNewtonOther.dNewtonVector[0].x * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[0].y * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[0].z * __NewtonCommon_dScale)));

			Vector3 vPoint1 = new Vector3((float)(v1.x * NewtonCommon.dScale) , (float)(v1.y * NewtonCommon.dScale) , (float)(v1.z * NewtonCommon.dScale)) ;

			Vector3 v2 = mAny.gmeObj.transform.TransformPoint(new Vector3(
				(float)(labObjNewtonOther.dNewtonVector[1].x * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[1].y * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[1].z * __NewtonCommon_dScale)));

			Vector3 vPoint2 = new Vector3((float)(v2.x * NewtonCommon.dScale) , (float)(v2.y * NewtonCommon.dScale) , (float)(v2.z * NewtonCommon.dScale)) ;

			mAny.gmeObj.transform.position = vOtherPosition ;
			gameObject.transform.position = vSelfPosition ;

			// Points from the partner's anchor to this object's anchor; Velocity_TanHuang_Sub1
			// measures both signed speeds along this direction.
			double dDistance_x = (double)vPoint1.x - vPoint2.x ;
			double dDistance_y = (double)vPoint1.y - vPoint2.y ;
			double dDistance_z = (double)vPoint1.z - vPoint2.z ;

			double distance2 = Math.Sqrt(
				dDistance_x * dDistance_x + 
				dDistance_y * dDistance_y + 
				dDistance_z * dDistance_z) ;

			double dLength = labObjNewtonOther.dNewtonDatas[1] ;

			// Longer than the rest length counts as stretched, shorter as compressed; both call
			// the same momentum-preserving damping.
			if (distance2 > dLength) {

				if( labObjNewtonOther.intDates[0] != 2 )
				{
					Velocity_TanHuang_Sub1(dZuNiXiShu ,
					                       mAny,
					                       distance2,
					                       dDistance_x, 
					                       dDistance_y, 
					                       dDistance_z );
				}

			} else if (distance2 < dLength) {

				if( labObjNewtonOther.intDates[0] != 1 )
				{
					Velocity_TanHuang_Sub1(dZuNiXiShu ,
					                       mAny,
					                       distance2,
					                       dDistance_x, 
					                       dDistance_y, 
					                       dDistance_z );
				}

			}
			
		}

		else if( labObjNewtonOther.strDates[1] == labObj.name )
		{
			// 取出力发起者
			LabObjectNewton  mAny = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[0]) as LabObjectNewton;

			if (mAny == null)
			{
				return ;
			}

			Vector3 vOtherPosition = mAny.gmeObj.transform.position ;
			mAny.gmeObj.transform.position = new Vector3(
				(float)(mAny.x * __NewtonCommon_dScale),
				(float)(mAny.y * __NewtonCommon_dScale),
				(float)(mAny.z * __NewtonCommon_dScale));

			Vector3 vSelfPosition = labObj.gmeObj.transform.position ;
			gameObject.transform.position = new Vector3(
				(float)(labObj.x * __NewtonCommon_dScale),
				(float)(labObj.y * __NewtonCommon_dScale),
				(float)(labObj.z * __NewtonCommon_dScale));

			// Here this object is the second named end, so the anchor vectors swap: this object
			// uses dNewtonVector[1] and the partner dNewtonVector[0], keeping each anchor on its
			// own object.
			Vector3 v1 = this.transform.TransformPoint(new Vector3(
				(float)(labObjNewtonOther.dNewtonVector[1].x * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[1].y * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[1].z * __NewtonCommon_dScale)));

			Vector3 vPoint1 = new Vector3((float)(v1.x * NewtonCommon.dScale) , (float)(v1.y * NewtonCommon.dScale) , (float)(v1.z * NewtonCommon.dScale)) ;

			Vector3 v2 = mAny.gmeObj.transform.TransformPoint(new Vector3(
				(float)(labObjNewtonOther.dNewtonVector[0].x * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[0].y * __NewtonCommon_dScale),
				(float)(labObjNewtonOther.dNewtonVector[0].z * __NewtonCommon_dScale)));

			Vector3 vPoint2 = new Vector3((float)(v2.x * NewtonCommon.dScale) , (float)(v2.y * NewtonCommon.dScale) , (float)(v2.z * NewtonCommon.dScale)) ;

			mAny.gmeObj.transform.position = vOtherPosition ;
			gameObject.transform.position = vSelfPosition ;

			// As in the first branch, the vector runs from the partner's anchor to this object's,
			// so the call below sees the same geometry whichever end runs it.
			double dDistance_x = (double)vPoint1.x - vPoint2.x ;
			double dDistance_y = (double)vPoint1.y - vPoint2.y ;
			double dDistance_z = (double)vPoint1.z - vPoint2.z ;

			double ddistance2 = Math.Sqrt(
				dDistance_x * dDistance_x + 
				dDistance_y * dDistance_y + 
				dDistance_z * dDistance_z) ;

			double dLength = labObjNewtonOther.dNewtonDatas[1] ;

			// The stretched and compressed thresholds and the intDates[0] switches match the first
			// branch.
			if (ddistance2 > dLength) 
			{
				if( labObjNewtonOther.intDates[0] != 2 )
				{
					Velocity_TanHuang_Sub1(dZuNiXiShu ,
					                       mAny,
					                       ddistance2,
					                       dDistance_x, 
					                       dDistance_y, 
					                       dDistance_z );
				}
			}
			else if (ddistance2 < dLength) 
			{
				if( labObjNewtonOther.intDates[0] != 1 )
				{
					Velocity_TanHuang_Sub1(dZuNiXiShu ,
					                       mAny,
					                       ddistance2,
					                       dDistance_x, 
					                       dDistance_y, 
					                       dDistance_z );
				}
			}

		}
		
	}

}
}
