#!/bin/sh
# Stand-in for the appliance image's debug switch, /usr/local/bin/configdebug.sh CONTROL...: the command
# host's "debug control" (016) passes the control string (letters, digits, '_', '-' and spaces, so it
# may come as several arguments) and reads nothing back. It keeps the string with the unit's settings,
# in $QUALETRO_ROOT/rw/config/DebugControl, replacing the one before.
root="${QUALETRO_ROOT:-}"
mkdir -p "$root/rw/config"
echo "$*" > "$root/rw/config/DebugControl"
