#!/bin/sh
# Stand-in for the appliance image's log cleaner, /usr/local/bin/clean_logs.sh delete_all|delete_expired.
# Its callers: the command host's "delete log files" (016) and the front panel's "Clear logs" (015);
# both read only the exit code (0 done, else failed).
# delete_all empties the unit's log files ($QUALETRO_ROOT/var/log; emptied, not removed, as the unit's
# programs keep writing to them) and removes every log and audit package
# ($QUALETRO_ROOT/usr/share/apache2/htdocs/files/logs and audits); delete_expired removes the packages
# made more than a day ago and keeps the logs.
root="${QUALETRO_ROOT:-}"
packages="$root/usr/share/apache2/htdocs/files"
mkdir -p "$packages/logs" "$packages/audits"
case "$1" in
delete_all)
    find "$root/var/log" -type f -exec sh -c 'for f; do : > "$f"; done' sh {} + 2>/dev/null
    find "$packages/logs" "$packages/audits" -type f -delete ;;
delete_expired)
    find "$packages/logs" "$packages/audits" -type f -mmin +1440 -delete ;;
*)
    echo "usage: clean_logs.sh delete_all|delete_expired" >&2; exit 2 ;;
esac
