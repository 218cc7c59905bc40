/*
 * Draws a rope or string between lab objects using a LineRenderer on gmeLine, and sizes collider
 * transforms so they follow the drawn line. Refresh handles two layouts selected by iType. Type 1
 * runs from this object toward labObjOther1. Type 2 hangs between labObjOther1 and labObjOther2 or
 * falls back to default end points. In both layouts, optional pulley objects (labObjHuaLun1/2)
 * reroute the line through their positions. The endpoints from the last redraw are cached in
 * oldPosition1/oldPosition2, so the geometry is rebuilt only when something moved, a pulley is
 * attached, or isNeedRefresh is already true.
 */
using UnityEngine;
using System.Runtime.CompilerServices;


public partial class _ShengZi_S : MonoBehaviour
{
	/// <summary>
	/// Rebuilds the line and its colliders for the current endpoints. It does nothing when iType is
	/// neither 1 nor 2.
	/// </summary>
	[MethodImpl( MethodImplOptions.NoInlining )]
	public void Refresh()
	{
		// Type 1 starts at this object's own position; without labObjOther1 the end point stays at
		// Vector3.zero, and the free-hanging branch below then ignores it.
		if( this.iType == 1 )
		{
			Vector3 startPos = base.transform.position;
			Vector3 endPos = Vector3.zero;
			if( this.labObjOther1 != null )
			{
				endPos = this.labObjOther1.gmeObj.transform.position;
			}
			// The components are compared exactly, so even a tiny float change triggers a rebuild.
			// Any attached pulley forces a rebuild on every call, because pulley movement is not
			// cached.
			if( startPos.x != this.oldPosition1.x || startPos.y != this.oldPosition1.y || startPos.z != this.oldPosition1.z
				|| endPos.x != this.oldPosition2.x || endPos.y != this.oldPosition2.y || endPos.z != this.oldPosition2.z
				|| this.labObjHuaLun1 != null || this.labObjHuaLun2 != null )
			{
				this.isNeedRefresh = true;
			}
			// A true isNeedRefresh set elsewhere also gets through here, even when nothing moved.
			if( !this.isNeedRefresh )
			{
				return;
			}
			// The cache is updated and the flag cleared before drawing, so the next call skips the
			// work unless a position changes again.
			this.oldPosition1 = startPos;
			this.oldPosition2 = endPos;
			this.isNeedRefresh = false;
			float length = Vector3.Distance( startPos, endPos );
			LineRenderer lineRenderer = this.gmeLine.GetComponent<LineRenderer>();
			// Width comes from floatDates[0] in scene units, divided by dScale, the same factor
			// used to turn dNewtonDatas lengths into scene lengths.
			lineRenderer.SetWidth( this.labObj.floatDates[ 0 ] / (float)NewtonCommon.dScale, this.labObj.floatDates[ 0 ] / (float)NewtonCommon.dScale );
			// With no partner object, the string hangs freely at its configured length
			// dNewtonDatas[0] rather than at any measured distance.
			if( this.labObjOther1 == null )
			{
				length = (float)this.labObj.dNewtonDatas[ 0 ];
				lineRenderer.useWorldSpace = false;
				lineRenderer.SetVertexCount( 2 );
				lineRenderer.SetPosition( 0, new Vector3( 0f, 0f, 0f ) );
				lineRenderer.SetPosition( 1, new Vector3( 0f, 0f, length / (float)NewtonCommon.dScale ) );
				// Vertices are laid out along local +z, so aiming gmeLine one unit below this
				// object makes the string point straight down.
				this.gmeLine.transform.LookAt( base.transform.position + new Vector3( 0f, -1f, 0f ), Vector3.forward );
				this.gmeCollider.transform.localScale = new Vector3( 0.15f, 0.15f, length / (float)NewtonCommon.dScale );
				this.gmeCollider.transform.localPosition = new Vector3( 0f, 0f, length * 0.5f / (float)NewtonCommon.dScale );
				// Colliders B and C are shrunk to zero scale instead of being disabled, which
				// effectively removes them from use in this layout.
				this.gmeColliderB.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localPosition = new Vector3( 0f, 0f, 0f );
				// Only indices 1 to 59 are cleared here; index 0 is left as it was, and the main
				// gmeCollider stands in for the straight segment.
				for( int i = 1; i < 60; i++ )
				{
					this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
					this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
				}
			}
			else if( this.labObjHuaLun1 == null && this.labObjHuaLun2 == null )
			{
				// Direct connection with no pulleys: the measured gap decides whether the string
				// is drawn taut or slack.
				length = Vector3.Distance( startPos, endPos );
				lineRenderer.useWorldSpace = false;
				// Taut when the gap, scaled by dScale, reaches 99% of the configured length. For
				// example, with length 10 the threshold is 9.9.
				if( length * NewtonCommon.dScale >= this.labObj.dNewtonDatas[ 0 ] * 0.99f )
				{
					lineRenderer.SetVertexCount( 2 );
					lineRenderer.SetPosition( 0, new Vector3( 0f, 0f, 0f ) );
					lineRenderer.SetPosition( 1, new Vector3( 0f, 0f, length ) );
					for( int i = 1; i < 60; i++ )
					{
						this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
						this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
					}
					this.gmeCollider.transform.localScale = new Vector3( 0.15f, 0.15f, length );
					this.gmeCollider.transform.localPosition = new Vector3( 0f, 0f, length * 0.5f );
					this.gmeColliderB.transform.localScale = new Vector3( 0f, 0f, 0f );
					this.gmeColliderB.transform.localPosition = new Vector3( 0f, 0f, 0f );
					this.gmeColliderC.transform.localScale = new Vector3( 0f, 0f, 0f );
					this.gmeColliderC.transform.localPosition = new Vector3( 0f, 0f, 0f );
				}
				else
				{
					// Slack amplitude is one third of the unused length, converted back to scene
					// units. For example, with dScale 1, length 10 and gap 7, the sag is (10 - 7)
					// / 3 = 1.
					float sag = (float)( ( this.labObj.dNewtonDatas[ 0 ] - length * NewtonCommon.dScale ) / 3.0 ) / (float)NewtonCommon.dScale;
					lineRenderer.SetVertexCount( 61 );
					// 61 vertices make 60 segments along z. The angle is advanced before each use,
					// so y = sag·sin(angle) sweeps about one full sine cycle while x =
					// sag·sin(angle/2) sweeps about half of one.
					float angleStep = Mathf.PI / 30f;
					float segmentLength = length / 60f;
					float angle = 0f;
					Vector3 lastPoint = Vector3.zero;
					// tFLineColliders must hold at least 60 entries, because segment s−1 (indices
					// 0 to 59) is written for s = 1…60.
					for( int s = 0; s < 61; s++ )
					{
						angle += angleStep;
						Vector3 point = new Vector3( sag * Mathf.Sin( angle / 2f ), sag * Mathf.Sin( angle ), s * segmentLength );
						lineRenderer.SetPosition( s, point );
						if( s > 0 )
						{
							// Each segment collider sits at the midpoint of its two vertices and
							// is stretched along z to the segment length. Only their local
							// positions and scales are set, with no rotation.
							this.tFLineColliders[ s - 1 ].localPosition = ( point + lastPoint ) / 2f;
							this.tFLineColliders[ s - 1 ].localScale = new Vector3( 0.15f, 0.15f, Vector3.Distance( point, lastPoint ) );
						}
						lastPoint = point;
					}
					this.gmeColliderB.transform.localScale = new Vector3( 0f, 0f, 0f );
					this.gmeColliderB.transform.localPosition = new Vector3( 0f, 0f, 0f );
					this.gmeColliderC.transform.localScale = new Vector3( 0f, 0f, 0f );
					this.gmeColliderC.transform.localPosition = new Vector3( 0f, 0f, 0f );
				}
				// Turns the line object so its local +z, along which the vertices were placed,
				// points at the partner object.
				this.gmeLine.transform.LookAt( endPos, Vector3.forward );
			}
			else if( this.labObjHuaLun2 == null )
			{
				// One pulley: the path is built in world space from the actual positions of the
				// start, the pulley and the end.
				Vector3 pulleyPos = this.labObjHuaLun1.gmeObj.transform.position;
				float startLength = Vector3.Distance( startPos, pulleyPos );
				float endLength = Vector3.Distance( endPos, pulleyPos );
				length = startLength + endLength;
				// World space is needed because the path bends at the pulley and can no longer be
				// expressed along a single local axis.
				lineRenderer.useWorldSpace = true;
				// Five vertices trace start→pulley→end and back again, so the rendered strip
				// retraces itself over the same path.
				lineRenderer.SetVertexCount( 5 );
				lineRenderer.SetPosition( 0, startPos );
				lineRenderer.SetPosition( 1, pulleyPos );
				lineRenderer.SetPosition( 2, endPos );
				lineRenderer.SetPosition( 3, pulleyPos );
				lineRenderer.SetPosition( 4, startPos );
				for( int i = 1; i < 60; i++ )
				{
					this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
					this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
				}
				// Collider 1 spans start to pulley. It is set through world position, and LookAt
				// aims its local z along the segment so the z-scale matches the segment's length.
				this.tFLineColliders[ 1 ].localScale = new Vector3( 0.15f, 0.15f, startLength );
				this.tFLineColliders[ 1 ].position = ( startPos + pulleyPos ) / 2f;
				this.tFLineColliders[ 1 ].LookAt( startPos, Vector3.forward );
				this.tFLineColliders[ 2 ].localScale = new Vector3( 0.15f, 0.15f, endLength );
				this.tFLineColliders[ 2 ].position = ( endPos + pulleyPos ) / 2f;
				this.tFLineColliders[ 2 ].LookAt( endPos, Vector3.forward );
				// The straight main collider is zeroed because the pulley segments replace it.
				this.gmeCollider.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeCollider.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localPosition = new Vector3( 0f, 0f, 0f );
			}
			else if( this.labObjHuaLun1 == null )
			{
				// Mirror of the previous branch, used when only the second pulley slot is filled.
				Vector3 pulleyPos = this.labObjHuaLun2.gmeObj.transform.position;
				float startLength = Vector3.Distance( startPos, pulleyPos );
				float endLength = Vector3.Distance( endPos, pulleyPos );
				length = startLength + endLength;
				lineRenderer.useWorldSpace = true;
				lineRenderer.SetVertexCount( 5 );
				lineRenderer.SetPosition( 0, startPos );
				lineRenderer.SetPosition( 1, pulleyPos );
				lineRenderer.SetPosition( 2, endPos );
				lineRenderer.SetPosition( 3, pulleyPos );
				lineRenderer.SetPosition( 4, startPos );
				for( int i = 1; i < 60; i++ )
				{
					this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
					this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
				}
				this.tFLineColliders[ 1 ].localScale = new Vector3( 0.15f, 0.15f, startLength );
				this.tFLineColliders[ 1 ].position = ( startPos + pulleyPos ) / 2f;
				this.tFLineColliders[ 1 ].LookAt( startPos, Vector3.forward );
				this.tFLineColliders[ 2 ].localScale = new Vector3( 0.15f, 0.15f, endLength );
				this.tFLineColliders[ 2 ].position = ( endPos + pulleyPos ) / 2f;
				this.tFLineColliders[ 2 ].LookAt( endPos, Vector3.forward );
				this.gmeCollider.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeCollider.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localPosition = new Vector3( 0f, 0f, 0f );
			}
			else
			{
				// Two pulleys: the path runs start→pulley 1→pulley 2→end, then retraces itself
				// over seven vertices.
				Vector3 pulleyPos1 = this.labObjHuaLun1.gmeObj.transform.position;
				Vector3 pulleyPos2 = this.labObjHuaLun2.gmeObj.transform.position;
				float startLength = Vector3.Distance( startPos, pulleyPos1 );
				float middleLength = Vector3.Distance( pulleyPos1, pulleyPos2 );
				float endLength = Vector3.Distance( endPos, pulleyPos2 );
				length = startLength + middleLength + endLength;
				lineRenderer.useWorldSpace = true;
				lineRenderer.SetVertexCount( 7 );
				lineRenderer.SetPosition( 0, startPos );
				lineRenderer.SetPosition( 1, pulleyPos1 );
				lineRenderer.SetPosition( 2, pulleyPos2 );
				lineRenderer.SetPosition( 3, endPos );
				lineRenderer.SetPosition( 4, pulleyPos2 );
				lineRenderer.SetPosition( 5, pulleyPos1 );
				lineRenderer.SetPosition( 6, startPos );
				for( int i = 1; i < 60; i++ )
				{
					this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
					this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
				}
				this.tFLineColliders[ 1 ].localScale = new Vector3( 0.15f, 0.15f, startLength );
				this.tFLineColliders[ 1 ].position = ( startPos + pulleyPos1 ) / 2f;
				this.tFLineColliders[ 1 ].LookAt( startPos, Vector3.forward );
				this.tFLineColliders[ 2 ].localScale = new Vector3( 0.15f, 0.15f, middleLength );
				this.tFLineColliders[ 2 ].position = ( pulleyPos1 + pulleyPos2 ) / 2f;
				// The middle collider is aimed at pulley 1; any point on the segment's line gives
				// the same orientation, since it sits at the midpoint.
				this.tFLineColliders[ 2 ].LookAt( pulleyPos1, Vector3.forward );
				this.tFLineColliders[ 3 ].localScale = new Vector3( 0.15f, 0.15f, endLength );
				this.tFLineColliders[ 3 ].position = ( endPos + pulleyPos2 ) / 2f;
				this.tFLineColliders[ 3 ].LookAt( endPos, Vector3.forward );
				this.gmeCollider.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeCollider.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localPosition = new Vector3( 0f, 0f, 0f );
			}
			// Colors are reapplied only on a redraw, so a color change alone takes effect only
			// once the next rebuild happens.
			this.gmeLine.GetComponent<LineRenderer>().material.color = this.labObj.colObject;
			this.gmeCube.GetComponent<MeshRenderer>().material.color = this.labObj.colorDates[ 0 ];
		}
		else if( this.iType == 2 )
		{
			// Marks that both ends are attached; only then may the type 2 string be drawn slack.
			bool isBothFixed = false;
			Vector3 topPos;
			Vector3 bottomPos;
			if( this.labObjOther1 != null && this.labObjOther2 != null )
			{
				topPos = this.labObjOther1.gmeObj.transform.position;
				bottomPos = this.labObjOther2.gmeObj.transform.position;
				isBothFixed = true;
			}
			else if( this.labObjOther1 != null )
			{
				topPos = this.labObjOther1.gmeObj.transform.position;
				// With one attached end, the other end is placed 2·dScale straight below it.
				bottomPos = topPos + new Vector3( 0f, -2f * (float)NewtonCommon.dScale, 0f );
			}
			else if( this.labObjOther2 != null )
			{
				topPos = this.labObjOther2.gmeObj.transform.position;
				bottomPos = topPos + new Vector3( 0f, -2f * (float)NewtonCommon.dScale, 0f );
			}
			else
			{
				// With nothing attached, the top sits dScale below this object and the bottom a
				// further 2·dScale below that.
				topPos = base.transform.position - new Vector3( 0f, 1f * (float)NewtonCommon.dScale, 0f );
				bottomPos = topPos + new Vector3( 0f, -2f * (float)NewtonCommon.dScale, 0f );
			}
			// Same change test as type 1, applied to the top and bottom points.
			if( topPos.x != this.oldPosition1.x || topPos.y != this.oldPosition1.y || topPos.z != this.oldPosition1.z
				|| bottomPos.x != this.oldPosition2.x || bottomPos.y != this.oldPosition2.y || bottomPos.z != this.oldPosition2.z
				|| this.labObjHuaLun1 != null || this.labObjHuaLun2 != null )
			{
				this.isNeedRefresh = true;
			}
			if( !this.isNeedRefresh )
			{
				return;
			}
			this.oldPosition1 = topPos;
			this.oldPosition2 = bottomPos;
			this.isNeedRefresh = false;
			LineRenderer lineRenderer = this.gmeLine.GetComponent<LineRenderer>();
			lineRenderer.SetWidth( this.labObj.floatDates[ 0 ] / (float)NewtonCommon.dScale, this.labObj.floatDates[ 0 ] / (float)NewtonCommon.dScale );
			// Pulleys are used only when both ends are attached. If a pulley is set but an end is
			// missing, the code falls through to the straight or slack drawing and ignores the
			// pulley.
			if( this.labObjOther1 != null && this.labObjOther2 != null && ( this.labObjHuaLun1 != null || this.labObjHuaLun2 != null ) )
			{
				float length = 0f;
				lineRenderer.useWorldSpace = true;
				// These pulley cases mirror type 1, using top and bottom in place of start and
				// end, and they draw in world space.
				if( this.labObjHuaLun2 == null )
				{
					Vector3 pulleyPos = this.labObjHuaLun1.gmeObj.transform.position;
					float topLength = Vector3.Distance( topPos, pulleyPos );
					float bottomLength = Vector3.Distance( bottomPos, pulleyPos );
					length = topLength + bottomLength;
					lineRenderer.SetVertexCount( 5 );
					lineRenderer.SetPosition( 0, topPos );
					lineRenderer.SetPosition( 1, pulleyPos );
					lineRenderer.SetPosition( 2, bottomPos );
					lineRenderer.SetPosition( 3, pulleyPos );
					lineRenderer.SetPosition( 4, topPos );
					for( int i = 1; i < 60; i++ )
					{
						this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
						this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
					}
					this.tFLineColliders[ 1 ].localScale = new Vector3( 0.15f, 0.15f, topLength );
					this.tFLineColliders[ 1 ].position = ( topPos + pulleyPos ) / 2f;
					this.tFLineColliders[ 1 ].LookAt( topPos, Vector3.forward );
					this.tFLineColliders[ 2 ].localScale = new Vector3( 0.15f, 0.15f, bottomLength );
					this.tFLineColliders[ 2 ].position = ( bottomPos + pulleyPos ) / 2f;
					this.tFLineColliders[ 2 ].LookAt( bottomPos, Vector3.forward );
				}
				else if( this.labObjHuaLun1 == null )
				{
					Vector3 pulleyPos = this.labObjHuaLun2.gmeObj.transform.position;
					float topLength = Vector3.Distance( topPos, pulleyPos );
					float bottomLength = Vector3.Distance( bottomPos, pulleyPos );
					length = topLength + bottomLength;
					lineRenderer.SetVertexCount( 5 );
					lineRenderer.SetPosition( 0, topPos );
					lineRenderer.SetPosition( 1, pulleyPos );
					lineRenderer.SetPosition( 2, bottomPos );
					lineRenderer.SetPosition( 3, pulleyPos );
					lineRenderer.SetPosition( 4, topPos );
					for( int i = 1; i < 60; i++ )
					{
						this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
						this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
					}
					this.tFLineColliders[ 1 ].localScale = new Vector3( 0.15f, 0.15f, topLength );
					this.tFLineColliders[ 1 ].position = ( topPos + pulleyPos ) / 2f;
					this.tFLineColliders[ 1 ].LookAt( topPos, Vector3.forward );
					this.tFLineColliders[ 2 ].localScale = new Vector3( 0.15f, 0.15f, bottomLength );
					this.tFLineColliders[ 2 ].position = ( bottomPos + pulleyPos ) / 2f;
					this.tFLineColliders[ 2 ].LookAt( bottomPos, Vector3.forward );
				}
				else
				{
					// Two pulleys: top→pulley 1→pulley 2→bottom, then back again, with three
					// segment colliders.
					Vector3 pulleyPos1 = this.labObjHuaLun1.gmeObj.transform.position;
					Vector3 pulleyPos2 = this.labObjHuaLun2.gmeObj.transform.position;
					float topLength = Vector3.Distance( topPos, pulleyPos1 );
					float middleLength = Vector3.Distance( pulleyPos1, pulleyPos2 );
					float bottomLength = Vector3.Distance( bottomPos, pulleyPos2 );
					length = topLength + middleLength + bottomLength;
					lineRenderer.SetVertexCount( 7 );
					lineRenderer.SetPosition( 0, topPos );
					lineRenderer.SetPosition( 1, pulleyPos1 );
					lineRenderer.SetPosition( 2, pulleyPos2 );
					lineRenderer.SetPosition( 3, bottomPos );
					lineRenderer.SetPosition( 4, pulleyPos2 );
					lineRenderer.SetPosition( 5, pulleyPos1 );
					lineRenderer.SetPosition( 6, topPos );
					for( int i = 1; i < 60; i++ )
					{
						this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
						this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
					}
					this.tFLineColliders[ 1 ].localScale = new Vector3( 0.15f, 0.15f, topLength );
					this.tFLineColliders[ 1 ].position = ( topPos + pulleyPos1 ) / 2f;
					this.tFLineColliders[ 1 ].LookAt( topPos, Vector3.forward );
					this.tFLineColliders[ 2 ].localScale = new Vector3( 0.15f, 0.15f, middleLength );
					this.tFLineColliders[ 2 ].position = ( pulleyPos1 + pulleyPos2 ) / 2f;
					this.tFLineColliders[ 2 ].LookAt( pulleyPos1, Vector3.forward );
					this.tFLineColliders[ 3 ].localScale = new Vector3( 0.15f, 0.15f, bottomLength );
					this.tFLineColliders[ 3 ].position = ( bottomPos + pulleyPos2 ) / 2f;
					this.tFLineColliders[ 3 ].LookAt( bottomPos, Vector3.forward );
				}
				// The pulley segment colliders replace the main collider and colliders B and C, so
				// these are zeroed.
				this.gmeCollider.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeCollider.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderB.transform.localPosition = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localScale = new Vector3( 0f, 0f, 0f );
				this.gmeColliderC.transform.localPosition = new Vector3( 0f, 0f, 0f );
			}
			else
			{
				// No pulleys: the line is drawn in local space, centered on gmeLine, and then
				// aimed at the bottom point.
				float length = Vector3.Distance( topPos, bottomPos );
				lineRenderer.useWorldSpace = false;
				// Slack only when both ends are fixed and the gap is below 99% of the configured
				// length. A single-anchored or free string is always drawn straight.
				if( length * NewtonCommon.dScale < this.labObj.dNewtonDatas[ 0 ] * 0.99f && isBothFixed )
				{
					// Same sag rule as type 1: one third of the unused length, in scene units.
					float sag = (float)( ( this.labObj.dNewtonDatas[ 0 ] - length * NewtonCommon.dScale ) / 3.0 ) / (float)NewtonCommon.dScale;
					lineRenderer.SetVertexCount( 61 );
					float angleStep = Mathf.PI / 30f;
					float segmentLength = length / 60f;
					float angle = 0f;
					Vector3 lastPoint = Vector3.zero;
					for( int k = 0; k < 61; k++ )
					{
						angle += angleStep;
						// Subtracting half the length centers the curve on the local origin, so z
						// runs from −length/2 to +length/2 rather than from 0 as in type 1.
						Vector3 point = new Vector3( sag * Mathf.Sin( angle / 2f ), sag * Mathf.Sin( angle ), k * segmentLength - length / 2f );
						lineRenderer.SetPosition( k, point );
						if( k > 0 )
						{
							this.tFLineColliders[ k - 1 ].localPosition = ( point + lastPoint ) / 2f;
							this.tFLineColliders[ k - 1 ].localScale = new Vector3( 0.15f, 0.15f, Vector3.Distance( point, lastPoint ) );
						}
						lastPoint = point;
					}
				}
				else
				{
					// Straight case: the endpoints sit at ±length/2, divided by dScale, around the
					// local origin.
					lineRenderer.SetVertexCount( 2 );
					lineRenderer.SetPosition( 0, new Vector3( 0f, 0f, -length / 2f / (float)NewtonCommon.dScale ) );
					lineRenderer.SetPosition( 1, new Vector3( 0f, 0f, length / 2f / (float)NewtonCommon.dScale ) );
					for( int i = 1; i < 60; i++ )
					{
						this.tFLineColliders[ i ].localScale = new Vector3( 0f, 0f, 0f );
						this.tFLineColliders[ i ].localPosition = new Vector3( 0f, 0f, 0f );
					}
					// In this branch only the z-scale of the main collider is set; its position
					// and colliders B and C are left as they were.
					this.gmeCollider.transform.localScale = new Vector3( 0.15f, 0.15f, length / (float)NewtonCommon.dScale );
				}
				// Aims local +z at the bottom point, so the centered line lies along the
				// top-to-bottom direction.
				this.gmeLine.transform.LookAt( bottomPos, Vector3.forward );
			}
			// Type 2 recolors only the line; the cube color is set only in type 1.
			this.gmeLine.GetComponent<LineRenderer>().material.color = this.labObj.colObject;
		}
	}
}
