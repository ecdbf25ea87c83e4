/*
 * Wraps one mutable Double in a class so several holders can share and update it.
 */
using System;

class BoxedDouble
{
	public Double	current;
}
