/*
 * Lower-case size names used when requesting a Facebook profile picture.
 */
using UnityEngine;

public enum FacebookProfileImageSize {
	large,
	normal,
	small,
	square
}
