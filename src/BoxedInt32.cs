/*
 * Wraps one mutable Int32 in a class so several holders can share and update it.
 */
using System;


class BoxedInt32
{
	public Int32	current;
}
