/*
 * Moves a point along a Catmull-Rom curve. Init copies the control points, gets the curve's nodes
 * from Interpolate.NewCatmullRom and stores them in a list. Each Update call then advances curPos
 * linearly between one node and the next. CURPOS and CURROT expose the current position and the
 * facing direction of the current segment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour
{
    private Vector3[] controlPoints;

    private IEnumerable<Vector3> nodes;
    private List<Vector3>    nodeList;

    private Vector3 startPos;
    private Vector3 endPos;
    
    private Vector3 curPos = Vector3.zero;
    
    private Vector3 dir    = Vector3.zero;
    
    private Quaternion curRotation = Quaternion.identity;

    private float speed = 1.0f;

    private float x_cur;
    private float y_cur;
    private float z_cur;

    private float tParam  = 0.0f;
    private float tParamThreshold;
    
    private int   nodeNum = 0;

    public Vector3 CURPOS
    { 
        get { return curPos; } 
    }

    public Quaternion CURROT
    {
        get { return curRotation; }
    }

    public void Init(Vector3[] cPoints, int numPoints, float _speed, float _tParamThreshold)
    {
        // Copying means later changes to the caller's array do not affect this spline.
        controlPoints = new Vector3[cPoints.Length];
        for (int i = 0; i < cPoints.Length; i++)
        {
            controlPoints[i] = cPoints[i];
        }

        nodes        = Interpolate.NewCatmullRom(controlPoints, numPoints, false);
        nodeList     = new List<Vector3>(nodes);

        // The node list needs at least two nodes, or indexing [1] throws. No rotation is set for
        // the first segment, so CURROT stays identity until the move to the second segment.
        startPos     = nodeList[0];
        endPos       = nodeList[1];
        
        speed            = _speed;
        tParamThreshold  = _tParamThreshold;
    }
    
    public Vector3 Update()
    {
        // tParam grows by deltaTime times speed, and tParam / threshold is the fraction covered.
        // With speed 1 and threshold 0.5, each segment takes about 0.5 seconds. Mathf.Lerp clamps
        // the fraction to [0, 1], so an overshoot lands exactly on endPos.
        if (tParam < tParamThreshold)
        {
            tParam += Time.deltaTime * speed;

            x_cur   = Mathf.Lerp(startPos.x, endPos.x, tParam / tParamThreshold);
            y_cur   = Mathf.Lerp(startPos.y, endPos.y, tParam / tParamThreshold);
            z_cur   = Mathf.Lerp(startPos.z, endPos.z, tParam / tParamThreshold);

            curPos.Set(x_cur, y_cur, z_cur);
        }
        else
        {
            // The frame that switches segments does not move curPos, so the point holds still for
            // one call at each node.
            nodeNum++;
            
            // 스플라인 종료
            if (nodeNum > nodeList.Count - 1)
            {
                return curPos;
            }

            tParam = 0.0f;

            startPos = nodeList[nodeNum];
            // At the last node, reading nodeNum + 1 throws and the exception is swallowed. endPos
            // keeps its value from the previous segment, which equals the new startPos, so the
            // final segment has zero length.
            try
            {
                endPos = nodeList[nodeNum + 1];
            }
            catch (Exception)
            {
            }

            dir = (endPos - startPos);
            // The rotation faces along the new segment, from startPos toward endPos. At the last
            // node the segment is empty and the previous rotation is kept.
            if (dir != Vector3.zero)
            {
                curRotation = Quaternion.LookRotation(dir);
            }
        }

        return curPos;
    }

    public void OnDrawGizmos()
    {
        // Draws a wire sphere of radius 0.15 at every node, but only once Init has built the list.
        if (nodeList != null)
        {
            for (int i = 0; i < nodeList.Count; i++)
            {
                Gizmos.DrawWireSphere(nodeList[i], 0.15f);
            }
        }
    }
}
