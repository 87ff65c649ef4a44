#!/bin/sh
# Stand-in for the appliance image's log packer, /usr/local/bin/compress_logs.sh TYPE [PASSWORD].
# Its callers: the command host's "create log package" (016), which reads the printed file name under
# /usr/share/apache2/htdocs/files/TYPE/ and serves it as /files/TYPE/NAME, and the front panel's
# "save logs to USB" (015), which reads it under /tmp/zip/logs/ (the same folder; see boot).
# TYPE logs packs the unit's log files ($QUALETRO_ROOT/var/log); TYPE audits packs their audit entries
# (the lines of the audit loggers and of "[Audit]" messages) as audits.log. The package is a zip
# archive, encrypted with PASSWORD when one is given. It prints the package's file name and exits 0;
# with another TYPE, or when zip fails, it exits non-zero and prints nothing on standard output.
root="${QUALETRO_ROOT:-}"
type=$1
password=$2
case "$type" in
logs|audits) ;;
*) echo "usage: compress_logs.sh logs|audits [password]" >&2; exit 2 ;;
esac

folder="$root/usr/share/apache2/htdocs/files/$type"
package="$folder/$type-$(date +%Y%m%d-%H%M%S-%N).zip"
mkdir -p "$folder" "$root/var/log"
zip_to() { if [ -n "$password" ]; then zip -q -r -P "$password" "$package" "$@"; else zip -q -r "$package" "$@"; fi; }

if [ "$type" = logs ]; then
    (cd "$root/var" && zip_to log) >&2 || exit 1
else
    work=$(mktemp -d) || exit 1
    find "$root/var/log" -type f -exec grep -h -e AuditLogger -e '\[Audit\]' {} + > "$work/audits.log"
    (cd "$work" && zip_to audits.log) >&2
    result=$?
    rm -rf "$work"
    [ $result -eq 0 ] || exit 1
fi
basename "$package"
