/*
 * Abstract root for validation data attached to tender credentials; subclasses implement Clone.
 */
using System;

namespace TalroLix.Schema
{
	public abstract class Validation : ICloneable
	{
		protected Validation() {}
        public abstract object Clone();
	}
}
