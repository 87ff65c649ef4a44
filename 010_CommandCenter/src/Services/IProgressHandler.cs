using TallaBex;
using System;

namespace CommandCenter.Services
{
    public interface IProgressHandler
    {
        public event Action<UnitProgressSnapshot> UnitChanged;
        public event Action<UnitProgressSnapshot> UserTableChanged;
    }
}
