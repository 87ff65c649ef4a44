// Browser helpers the pages call through JS interop.

// Copies a stream URL to the clipboard.
window.clipboardCopy = {
    copyText: function (text) {
        return navigator.clipboard.writeText(text);
    }
};

// Saves a .NET stream (DotNetStreamReference) as a file.
window.downloadFileFromStream = async function (fileName, contentStreamReference) {
    const arrayBuffer = await contentStreamReference.arrayBuffer();
    const url = URL.createObjectURL(new Blob([arrayBuffer]));
    window.triggerFileDownload(fileName, url);
    URL.revokeObjectURL(url);
};

// Saves the file at a URL under a name.
window.triggerFileDownload = function (fileName, url) {
    const anchor = document.createElement('a');
    anchor.href = url;
    anchor.download = fileName ?? '';
    anchor.click();
    anchor.remove();
};

// Draws the SRT buffer/latency history (xs: time, ys: buffer, zs: delay) as two polylines in #chart_div.
window.createNewChart = function (data) {
    const div = document.getElementById('chart_div');
    if (!div) return;
    const width = div.clientWidth || 600, height = div.clientHeight || 300;
    const max = Math.max(1, ...data.ys, ...data.zs), maxX = Math.max(1, ...data.xs);
    const line = (values, color) => '<polyline fill="none" stroke="' + color + '" points="' +
        values.map((v, i) => (data.xs[i] / maxX * width) + ',' + (height - v / max * height)).join(' ') + '"/>';
    div.innerHTML = '<svg width="' + width + '" height="' + height + '">' + line(data.ys, 'blue') + line(data.zs, 'red') + '</svg>';
};
