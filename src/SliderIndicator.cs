/*
 * Empty subclass, so any behavior comes from SingeltonBase<SliderIndicator>.
 */
using UnityEngine;

public class SliderIndicator : SingeltonBase<SliderIndicator>
{

}
